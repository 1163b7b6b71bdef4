/*
 * Binds the child controls of a task entry panel to public fields by control ID, then fills its
 * date, time, completion and priority lists with defaults. The constructor must run first: it
 * looks up every control once in the panel's content and keeps the mobile page, which PrefillLists
 * later passes to the priority option lookup. PrefillLists writes into the fields the constructor
 * found, so each ID it uses has to exist in the panel.
 */
using System;
using System.Data;
using System.Web.UI.MobileControls;
using MiveNex;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Wireless.PanelControls.Task
{
	public class PanelControls
	{

        private const string HEADER_CTRL_ID = "header";
        private const string ERR_MSG_CTRL_ID = "errorMessage";
        private const string DATE_CTRL_ID = "date";
        private const string DATE_MONTH_CTRL_ID = "dateMonth";
        private const string DATE_DAY_CTRL_ID = "dateDay";
        private const string TIME_CTRL_ID = "time";
        private const string DATE_YEAR_CTRL_ID = "dateYear";
        private const string FROM_HR_CTRL_ID = "fromHour";
        private const string FROM_MIN_CTRL_ID = "fromMinute";
        private const string FROM_AMPM_CTRL_ID = "fromAmPm";
        private const string ACITIVITY_CTRL_ID = "activity";
        private const string PRIORITY_CTRL_ID = "priority";
        private const string COMPLETION_CTRL_ID = "completion";
        private const string PARENTLINK_CTRL_ID = "parentLink";

        //opp control literals
        private const string OPPCONTACT_CTRL_ID = "oppContact";
        private const string OPPLABEL_CTRL_ID = "oppLabel";
        private const string OPPPARENT_CTRL_ID = "oppParent";
        private const string OPPOBJECTIVELABEL_CTRL_ID = "oppObjectiveLabel";
        private const string OPPOBJECTIVE_CTRL_ID = "oppObjective";

        //cs control literals
        private const string CSCASECONTACT_CTRL_ID = "csCaseContact";
        private const string CSCASELABEL_CTRL_ID = "csCaseLabel";
        private const string CSCASEPARENT_CTRL_ID = "csCaseParent";
        private const string CSCASESUBJECTLABEL_CTRL_ID = "csCaseSubjectLabel";
        private const string CSCASESUBJECT_CTRL_ID = "csCaseSubject";
        private const string CSCASEDEADLINELABEL_CTRL_ID = "csCaseDeadlineLabel";
        private const string CSCASEDEADLINE_CTRL_ID = "csCaseDeadline";

        private const string PARENT_CTRL_ID = "personal";
        private const string OK_CTRL_ID = "okBtn";
        private const string CANCEL_CTRL_ID = "cancelBtn";

        #region declarations

        private MobilePage page;

        public Label Header;
        public Label ErrorMessage;
        public Label Date;
        public SelectionList DateMonth;
        public SelectionList DateDay;
        public Label Time;
        public SelectionList DateYear;
        public SelectionList FromHour;
        public SelectionList FromMinute;
        public SelectionList FromAmPm;
        public MultiLineInput Activity;
        public SelectionList Priority;
        public SelectionList Completion;
        public SelectionList ParentLink;


        //public properties
        public Label OppContact;
        public Label OppLabel;
        public Label OppParent;
        public Label OppObjectiveLabel;
        public Label OppObjective;
        public Label CSCaseContact;
        public Label CSCaseLabel;
        public Label CSCaseParent;
        public Label CSCaseSubjectLabel;
        public Label CSCaseSubject;
        public Label CSCaseDeadlineLabel;
        public Label CSCaseDeadline;

        public Label ParentLabel;

        public Command Ok;
        public Command Cancel;


        #endregion declarations

        #region constructors
        public PanelControls(System.Web.UI.MobileControls.Panel panel)
		{
			page = panel.MobilePage;

			// FindControl returns null for an ID that is not present, and casting null succeeds,
			// so a missing control leaves its field null; a control of another type makes the cast
			// throw InvalidCastException.
			Header			 = (Label)panel.Content.FindControl(HEADER_CTRL_ID);
			ErrorMessage	 = (Label)panel.Content.FindControl(ERR_MSG_CTRL_ID);
			Date			 = (Label)panel.Content.FindControl(DATE_CTRL_ID);
			DateMonth		 = (SelectionList)panel.Content.FindControl(DATE_MONTH_CTRL_ID);
			DateDay			 = (SelectionList)panel.Content.FindControl(DATE_DAY_CTRL_ID);
			DateYear		 = (SelectionList)panel.Content.FindControl(DATE_YEAR_CTRL_ID);
			Time			 = (Label)panel.Content.FindControl(TIME_CTRL_ID);
			FromHour 		 = (SelectionList)panel.Content.FindControl(FROM_HR_CTRL_ID);
			FromMinute		 = (SelectionList)panel.Content.FindControl(FROM_MIN_CTRL_ID);
			FromAmPm		 = (SelectionList)panel.Content.FindControl(FROM_AMPM_CTRL_ID);
			Activity		 = (MultiLineInput)panel.Content.FindControl(ACITIVITY_CTRL_ID);
			Priority		 = (SelectionList)panel.Content.FindControl(PRIORITY_CTRL_ID);
			Completion		 = (SelectionList)panel.Content.FindControl(COMPLETION_CTRL_ID);
			ParentLink		 = (SelectionList)panel.Content.FindControl(PARENTLINK_CTRL_ID);

            //public properties
            OppContact       = (Label)panel.Content.FindControl(OPPCONTACT_CTRL_ID);
            OppLabel         = (Label)panel.Content.FindControl(OPPLABEL_CTRL_ID);
            OppParent        = (Label)panel.Content.FindControl(OPPPARENT_CTRL_ID);
            OppObjectiveLabel= (Label)panel.Content.FindControl(OPPOBJECTIVELABEL_CTRL_ID);
            OppObjective     = (Label)panel.Content.FindControl(OPPOBJECTIVE_CTRL_ID);
            CSCaseContact    = (Label)panel.Content.FindControl(CSCASECONTACT_CTRL_ID);
            CSCaseLabel      = (Label)panel.Content.FindControl(CSCASELABEL_CTRL_ID);
            CSCaseParent     = (Label)panel.Content.FindControl(CSCASEPARENT_CTRL_ID);
            CSCaseSubjectLabel=(Label)panel.Content.FindControl(CSCASESUBJECTLABEL_CTRL_ID);
            CSCaseSubject    = (Label)panel.Content.FindControl(CSCASESUBJECT_CTRL_ID);
            CSCaseDeadlineLabel=(Label)panel.Content.FindControl(CSCASEDEADLINELABEL_CTRL_ID);
            CSCaseDeadline   = (Label)panel.Content.FindControl(CSCASEDEADLINE_CTRL_ID);

			ParentLabel		 = (Label)panel.Content.FindControl(PARENT_CTRL_ID);

			Ok				 = (Command)panel.Content.FindControl(OK_CTRL_ID);
			Cancel 			 = (Command)panel.Content.FindControl(CANCEL_CTRL_ID);
			
		}

		#endregion

		public void PrefillLists(TaskAccess taskAccess, OptionAccess optAccess, int timeSpan, StrResourceMgr strResourceMgr) 
		{
			// For Gregorian cultures this array has 13 entries with the last one empty, which the
			// loop below skips.
			string[] months = Common.GetAbreviatedMonthNames();
            string[] isComplete = { strResourceMgr.GetString(-1,"GEN_TXT_YES"), strResourceMgr.GetString(-1,"GEN_TXT_NO")};
            string[] ampmItems = { strResourceMgr.GetString(-1,"GEN_TXT_AM"), strResourceMgr.GetString(-1,"GEN_TXT_PM")};

			// One reading of the clock is used for every default below, so month, day, year and
			// time agree with each other.
			DateTime now = DateTime.Now;

#region populate Month, Hour, Minute AM/PM options

			// add month items
            int i = 1;
			// i counts only non-empty names, so it equals the month number; in March, i is 3 when
			// March is added and index 2 is selected.
			foreach (string currMonth in months) 
            {
				if (0 < currMonth.Length) 
                {
					DateMonth.Items.Add(currMonth);
					
					if (now.Month == i)
					{
						DateMonth.SelectedIndex = i - 1;
					}
					i++;
				}
			}


			// add completed items
			foreach (string currIsComplete in isComplete) 
            {
				// Items are added Yes then No, so the later SelectedIndex of 1 preselects No.
				Completion.Items.Add(currIsComplete);
			}
			
			// Customizing to in this order for now b/c this order is more
			// useful while creating a new appt/task.
            Completion.SelectedIndex = 1;


			// add day items
			for (i = 1; i <= 31; i++)
			{
				// All 31 days are offered whatever the month; today's day is selected at index Day
				// minus one.
				DateDay.Items.Add(i.ToString());
				if (i == now.Day)
				{
					DateDay.SelectedIndex = i-1;
				}
			}

			// add year items
			for (i = 0; i <= now.Year - 2000; i++)
			{
				// Items are two-digit year offsets from 2000, running to the current year, which is
				// selected.
				DateYear.Items.Add(i.ToString( strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
				if (i == now.Year - 2000)
				{
					DateYear.SelectedIndex = i;
				}
			}



			// The next lines convert the 24-hour clock to 12-hour form: hours 12 to 23 lose 12 and
			// set currAmPm to 1, so noon becomes 0 PM and 15:00 becomes 3 PM.
			int currHour = now.Hour;

			int currMin  = now.Minute;

            int currAmPm;
            currAmPm = (now.Hour < 12 ? 0 : 1);
            if (currAmPm == 1)
            {
                currHour -= 12;
            }

			int hour = currHour;

			// Steps through minute intervals of length timeSpan, which must be positive for min to
			// advance. A current minute inside an interval ending at or before 60 minus timeSpan
			// breaks out with hour unchanged, as does minute 0, which never matches and lets the
			// loop run out. A minute beyond 60 minus timeSpan rolls hour forward on the first
			// pass, and reaching 12 flips currAmPm. With timeSpan 15: at 9:20 the second pass
			// breaks and hour stays 9; at 9:50 hour becomes 10; at 11:50 hour becomes 12 and
			// currAmPm becomes 1.
			for (int min = 0; min < 60; min += timeSpan)
			{
				if (currMin > min && currMin <= min + timeSpan )
				{
					break;
				}

				if (currMin > (60-timeSpan))
				{
					if (currHour < 12)
					{
						hour = currHour + 1;
						// did we go to noon?
						if ( 12 == hour)
						{
							// toggle am/pm
							currAmPm = Math.Abs(currAmPm-1);
						}
						break;
					}
					hour = 1;
					break;
				}
			}	// until you find end of min interval


			// The leading blank entry is selected, so no hour is preselected, and item k is hour k
			// for 1 to 12.
			FromHour.Items.Add("");
			FromHour.SelectedIndex  = 0;

			// Hours
			for (int itemHour = 1; itemHour <= 12; itemHour++)
			{
				FromHour.Items.Add(itemHour.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
			}

			// Again a blank first entry is selected; minute m then sits at index m plus 1.
			FromMinute.Items.Add("");
			FromMinute.SelectedIndex  = 0;
            
			// Minutes
			for (int itemMin = 0; itemMin <= 59; itemMin++)
			{
				FromMinute.Items.Add(itemMin.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
			}

            // Blank, then AM at index 1 and PM at index 2, built from the resource strings.
            FromAmPm.Items.Add("");
            FromAmPm.SelectedIndex = 0;
			// Am-Pm
			foreach (string ampm in ampmItems)
			{
				FromAmPm.Items.Add(ampm);
			}

			// add priority items
            Priority.DataSource = MaxData.ReadOptionList(page, optAccess, new Valraria.Data.Appointment().Priority);
            Priority.DataValueField = "FieldValue";
            Priority.DataTextField = "DisplayValue";
            Priority.DataBind();
#endregion populate Month, Hour, Minute AM/PM options

		}

		
		

	}

}
