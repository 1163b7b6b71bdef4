/*
 * Binds to the note-editing controls of a mobile panel and fills them for one note. The
 * constructor looks up each control by ID in the panel's content and keeps the panel's page, so it
 * must run before PrefillLists. PrefillLists defaults the date and time lists to the current
 * moment and loads the category options. It also fills the owner and read-access lists, narrowing
 * their choices by the user's rights. When public entries are not allowed, SelectListItem then
 * marks the owner or read-access entry to use.
 */
using System.Web.UI.MobileControls;
using System.Web.UI;


namespace Valraria.Wireless.PanelControls.Notes
{
    public class PanelControls
    {
        /// <summary>
        /// These are the control IDs the panel's markup must use. A control missing from the panel
        /// leaves its field null, and a control of another type makes the constructor's cast throw.
        /// </summary>
        private const string

            HEADER_CTRL_ID = "header",
            DATE_MONTH_CTRL_ID = "dateMonth",
            DATE_DAY_CTRL_ID = "dateDay",
            DATE_YEAR_CTRL_ID = "dateYear",
            TIME_HR_CTRL_ID = "timeHour",
            TIME_MIN_CTRL_ID = "timeMinute",
            TIME_AMPM_CTRL_ID = "timeAmPm",
            TEXT_CTRL_ID = "txtText",
            CATEGORY_CTRL_ID = "cbCategory",
            OWNER_CTRL_ID = "cbOwner",
            READACCESS_CTRL_ID = "cbReadAccess";

        public Label				Header;
        public SelectionList		DateMonth, DateDay, DateYear, TimeHour, TimeMinute, TimeAmPm;
        public MiveNex.MultiLineInput		Text;
        public SelectionList		Category, Owner, ReadAccess;

        /// <summary>
        /// This page is used only to read the category options.
        /// </summary>
        private MobilePage page;

        public PanelControls(Panel panel)
        {
            this.page		= panel.MobilePage;
            Header			= (Label)panel.Content.FindControl(HEADER_CTRL_ID);
            DateMonth		= (SelectionList)panel.Content.FindControl(DATE_MONTH_CTRL_ID);
            DateDay			= (SelectionList)panel.Content.FindControl(DATE_DAY_CTRL_ID);
            DateYear		= (SelectionList)panel.Content.FindControl(DATE_YEAR_CTRL_ID);
            TimeHour		= (SelectionList)panel.Content.FindControl(TIME_HR_CTRL_ID);
            TimeMinute		= (SelectionList)panel.Content.FindControl(TIME_MIN_CTRL_ID);
            TimeAmPm		= (SelectionList)panel.Content.FindControl(TIME_AMPM_CTRL_ID);
            Text			= (MiveNex.MultiLineInput)panel.Content.FindControl(TEXT_CTRL_ID);
            Category		= (SelectionList)panel.Content.FindControl(CATEGORY_CTRL_ID);
            Owner			= (SelectionList)panel.Content.FindControl(OWNER_CTRL_ID);
            ReadAccess		= (SelectionList)panel.Content.FindControl(READACCESS_CTRL_ID);
        }

		/// <summary>
		/// The date, time and AM/PM lists are appended to without being cleared, so a second call
		/// duplicates their items. The category list is always cleared first. The owner and
		/// read-access lists are cleared only when the user lacks AllowPrivateEntries.
		/// </summary>
		public void PrefillLists(
									Valraria.Data.NoteAccess	noteAccess, 
									Valraria.Data.OptionAccess optionAccess, 
									Valraria.Data.Note			note, 
									Valraria.Data.User			currentUser, 
									bool						newNote,
									Valraria.Administrator.StrResourceMgr	strResourceMgr)
        {
			string[] months				= Common.GetAbreviatedMonthNames();
			string yes					= strResourceMgr.GetString(-1, "GEN_TXT_YES");
			string no					= strResourceMgr.GetString(-1, "GEN_TXT_NO");
			string[] amPm				= new string[] { strResourceMgr.GetString(-1, "GEN_TXT_AM"),
															strResourceMgr.GetString(-1, "GEN_TXT_PM")};
            System.DateTime	dt			= System.DateTime.Now;
			int i						= 1;
			// month
			foreach (string mon in months)
			{
				// Empty month names are skipped and i counts only the names added. The name at
				// 1-based position n is therefore selected when the current month is n.
				if (mon.Length > 0)
				{
					DateMonth.Items.Add(mon);
					// set default month
					if (dt.Month == i) DateMonth.SelectedIndex = i-1;
					i++;
				}
			}
			// day
            for (int day = 1; day <= 31; day++)
            {
                // Days 1 to 31 are offered whatever the month, and the current day is selected at
                // index day - 1.
                DateDay.Items.Add(day.ToString());
				// set default day
                if (day == dt.Day) DateDay.SelectedIndex = day - 1;
            }
            // year
            for (int year = 0; year <= dt.Year - 2000; year++)
            {
                // Years are two-digit offsets from 2000 running to the current year, which
                // is selected.
                DateYear.Items.Add(year.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
				// set default year
                if (year == dt.Year - 2000) DateYear.SelectedIndex = year;
            }
			// time
            int hour        = dt.Hour;
			// minute
			int minutes = dt.Minute;
			int min = 0;
			// set default indices for am/pm
			int aPmI = dt.Hour < 12 ? 0 : 1;
			// This converts the hour to a 12-hour clock: 0 becomes 12 AM, 12 stays 12 PM and 15
			// becomes 3 PM. For example, at 15:07 hour index 2, minute index 7 and AM/PM index 1
			// are selected.
			if (aPmI == 1)
			{
				hour-=12;
			}
			if (hour == 0)
			{
				hour = 12;
			}
			min = minutes;
			int h = hour;
			for (int hr = 1; hr <= 12; hr++)
			{
				TimeHour.Items.Add(hr.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
				// set default hour for am/pm type
				if (hr == h) TimeHour.SelectedIndex = hr-1;
			}
			for (int mn = 0; mn <= 59; mn++)
			{
				TimeMinute.Items.Add(mn.ToString(strResourceMgr.GetString(-1, "GEN_STR_FROMAT_00")));
				// set default minute
				if (mn == min) TimeMinute.SelectedIndex = mn;
			}
			foreach (string a in amPm) 
			{
				TimeAmPm.Items.Add(a);
			}
			// set default AM/PM
			TimeAmPm.SelectedIndex = aPmI;
            // category
			Valraria.Data.OptionList o = MaxData.ReadOptionList(page, optionAccess, note.Category);
			// The display text is used as both text and value. Only an option with empty display
			// text is pre-selected.
			Category.Items.Clear();
			foreach (Valraria.Data.Option option in o)
			{
				MobileListItem item = new MobileListItem(option.DisplayValue, option.DisplayValue);
				if (option.DisplayValue.Length	== 0) 
				{
					item.Selected	= true;
				}
				Category.Items.Add(item);
			}
			// owner (if equal to "Public" need special handling)
			string publ			= strResourceMgr.GetString(-1, "GEN_TXT_PUBLIC");
			Valraria.Data.OptionList o1 = optionAccess.ReadList(note.Owner, newNote);
			Valraria.Data.OptionList o2 = optionAccess.ReadList(note.ReadAccess, newNote);
			// An empty owner or read access is public: it is offered under the public text, so that it stays chosen.
			if (note.Owner.Value.Length == 0) o1.Insert(0, new Valraria.Data.Option(0, publ, ""));
			if (note.ReadAccess.Value.Length == 0) o2.Insert(0, new Valraria.Data.Option(0, publ, ""));
			// Without AllowPrivateEntries the user gets no real choice. An existing note offers
			// only options whose value equals its current value, and a new note offers only
			// options shown as the public text. If none match, the list stays empty.
			if (!currentUser.Rights.AllowPrivateEntries.Value)
			{
				Owner.Items.Clear();
				ReadAccess.Items.Clear();
				if (!newNote)
				{
					foreach (Valraria.Data.Option option in o1)
					{
						if (option.FieldValue == note.Owner.Value)
						{
							Owner.Items.Add(new MobileListItem(option.DisplayValue, option.FieldValue));
						}
					}
					foreach(Valraria.Data.Option option in o2)
					{
						if (option.FieldValue == note.ReadAccess.Value)
						{
							ReadAccess.Items.Add(new MobileListItem(option.DisplayValue, option.FieldValue));
						}
					}
				}
				else
				{
					foreach (Valraria.Data.Option option in o1)
					{
						if (option.DisplayValue == publ)
						{
							Owner.Items.Add(new MobileListItem(option.DisplayValue, option.FieldValue));
						}
					}
					foreach (Valraria.Data.Option option in o2)
					{
						if (option.DisplayValue == publ)
						{
							ReadAccess.Items.Add(new MobileListItem(option.DisplayValue, option.FieldValue));
						}
					}
				}
			}
			else
			{
				// With AllowPrivateEntries every option is offered and the one matching the note's
				// value is selected. An empty value selects the inserted public entry, whose value
				// is also empty.
				foreach (Valraria.Data.Option option in o1)
				{
					MobileListItem itm				= new MobileListItem(option.DisplayValue, option.FieldValue);
					if (option.FieldValue == note.Owner.Value) 
					{
						itm.Selected				= true;
					}
					Owner.Items.Add(itm);
				}
				foreach (Valraria.Data.Option option in o2)
				{
					MobileListItem itm				= new MobileListItem(option.DisplayValue, option.FieldValue);
					if (option.FieldValue == note.ReadAccess.Value) 
					{
						itm.Selected				= true;
					}
					ReadAccess.Items.Add(itm);
				}
			}
			// When AllowPublicEntries is false and the list lacks the public entry (public text,
			// empty value), the owner becomes the current user's key if the note's owner is that
			// key or empty. Otherwise it becomes the note's own owner.
			bool allowPrivate		= currentUser.Rights.AllowPublicEntries.Value;
			if (!allowPrivate)
			{
				if (!Owner.Items.Contains(new MobileListItem(publ, "")))
				{
					if (note.Owner.Value.Equals(currentUser.Key) || note.Owner.Value.Equals(string.Empty))
					{
						SelectListItem(Owner, currentUser.Key);
					}
					else
					{
						SelectListItem(Owner, note.Owner.Value);
					}
				}
			}
			if (!allowPrivate)
			{
				// Read access follows the same rule, checked separately from the owner list.
				if (!ReadAccess.Items.Contains(new MobileListItem(publ, "")))
				{
					if (note.ReadAccess.Value.Equals(currentUser.Key) || note.ReadAccess.Value.Equals(string.Empty))
					{
						SelectListItem(ReadAccess, currentUser.Key);
					}
					else
					{
						SelectListItem(ReadAccess, note.ReadAccess.Value);
					}
				}
			}
        }
        /// <summary>
        /// Marks only the first item whose value equals itemValue and leaves the other items as
        /// they are. If nothing matches, nothing changes.
        /// </summary>
        private void SelectListItem(SelectionList list, string itemValue)
        {
            foreach (MobileListItem item in list.Items)
            {
                if (item.Value == itemValue)
                {
                    item.Selected = true;
                    break;
                }
            }
        }
    }
}
