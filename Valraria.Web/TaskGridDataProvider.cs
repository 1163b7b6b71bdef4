/*
 * Feeds a MaxGrid2 grid with one user's tasks for a chosen date range, and can mix in that user's
 * appointments. OnToolbarData builds the toolbar elements once, and their values then hold the
 * filter state: column setup, date range, owner and the show-appointments checkbox.
 * ConstructSearchString turns that state into the task search and the appointment filter.
 * OnInitAll, OnAddEntry and OnUpdateEntry read rows through the selected column setup's task view.
 * Session carries the carry-forward and show-appointment choices and the page-size helper between
 * requests. Client commands and row extra-data requests complete, reassign and delete rows and
 * report what the user may do with them.
 */
using System;
using System.Data;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using Valraria.Data;
using Valraria.Employee;
using Valraria.Administrator;
using Valraria.Web.UI.MaxGrid;

	/// <summary>
	/// Grid data provider for the hotlist. Every callback that builds a search reads
	/// UserListElement and DateRangeElement, so OnToolbarData must run before any of them.
	/// </summary>
	public class TaskGridDataProvider : MaxGrid2DataProvider
	{
		private const string RefreshButtonID = "RefreshButton";
	    /// <summary>
	    /// Fallback name passed to ColumnSetupSelection.Get and to ValidateColumnSetup when no
	    /// column setup has been chosen for the task grid.
	    /// </summary>
	    private const string DEFAULT_HOTLIST_COLUMNSETUP = "*Default Hotlist View";

        /// <summary>
        /// Built by ConstructSearchString as the AND of the date-range filter and the owner filter.
        /// OnInitAll rebuilds it on every full load and turns a null result into an empty string.
        /// </summary>
        public string            SearchString;
		/// <summary>
		/// Built next to SearchString as "ownerKey|start|end". OnInitAll passes it to ReadTaskView
		/// together with ShowAppointment.
		/// </summary>
		public string            AppointmentSearchString;      
		public MaxGrid2ToolbarElement    ColumnSetupElement;
		public MaxGrid2ToolbarElement    ColumnSetupButtonElement;
		public MaxGrid2ToolbarElement    DateRangeElement;
		public MaxGrid2ToolbarElement    BuildListButtonElement;
		public MaxGrid2ToolbarElement    UserListElement;
        public MaxGrid2ToolbarElement ViewInAbButtonElement;
        public MaxGrid2ToolbarCheckboxElement ShowAppointmentsElement;
 
		private MaxGrid2ToolbarElement  RefreshButton;
		private MaxGrid2ToolbarElement  AddButton;
		private MaxGrid2ToolbarElement  DeleteButton;
        private MaxGrid2ToolbarSeparator Separator1;
        private MaxGrid2ToolbarSeparator Separator2;
        private MaxGrid2ToolbarSeparator Separator3;
        
		/// <summary>
		/// Set by OnToolbarChange when the date range becomes "Custom". When the toolbar is first
		/// built, this makes "Custom" the starting choice instead of "Today".
		/// </summary>
		public bool CustomRangeOn;
		/// <summary>
		/// Starts from the user's ForwardUnfinished calendar setting, can be overridden by the
		/// Session value, and is changed by the CHANGECARRYFORWARD command. OnInitAll copies it
		/// onto the TaskAccess and also passes it to ReadTaskView.
		/// </summary>
		public bool CarryForward;
		/// <summary>
		/// Mirrors the show-appointments checkbox. It is forced to false whenever the selected
		/// owner's calendar is not visible to the logged-in user.
		/// </summary>
		public bool ShowAppointment;
		private StrResourceMgr    m_StrResMgr;

        /// <summary>
        /// Created on the first OnToolbarData call and reused afterwards. Its AssignButtons runs on
        /// every call.
        /// </summary>
        private IntegrationHelper integrationHelper;

		/// <summary>
		/// Keeps the string resource manager, which every toolbar label and message in this class
		/// comes from.
		/// </summary>
		public TaskGridDataProvider(AddressBookMaster master, string loginString, User currentUser, StrResourceMgr strResMgr)
			: base(master, loginString, currentUser)
		{
			m_StrResMgr = strResMgr;
		}


		/// <summary>
		/// Each element is created and added only while its field is still null. Repeated calls
		/// therefore leave the toolbar as it is, and the order of the blocks below is the order on
		/// the toolbar.
		/// </summary>
		public override void OnToolbarData()
		{
			if(ColumnSetupElement == null)
			{
				// ForwardUnfinished equal to 1 means on. A Session value wins over it.
				// CHANGECARRYFORWARD stores an int there, so ToString gives "1" or "0".
				CarryForward = CurrentUser.Calendar.ForwardUnfinished.Value == 1;
				if(Session["CarryForward"] != null)
					CarryForward = Session["CarryForward"].ToString() == "1";

				// The column setup list is filled by LoadColumnSetupElement before the element is
				// added, so its value is already chosen when the toolbar is first drawn.
				ColumnSetupElement = new MaxGrid2ToolbarElement("ColumnSetup", m_StrResMgr.GetString(-1, "GEN_COL_SETUP_FILTER_LABEL") + ": ", "Select");
				ColumnSetupElement.Width = 150;
				LoadColumnSetupElement();
				Toolbar.AddElement(ColumnSetupElement);
			}

			if(DateRangeElement == null)
			{
				DateRangeElement = new MaxGrid2ToolbarElement("DateRange", m_StrResMgr.GetString(-1, "MNU_HOTLIST_FILTER")+ " ", "Select");
				DateRangeElement.AddItem("Today", m_StrResMgr.GetString(-1, "MNU_FILTER_DATE_TODAY"));
				DateRangeElement.AddItem("Tomorrow", m_StrResMgr.GetString(-1, "MNU_FILTER_DATE_TOMORROW"));
				DateRangeElement.AddItem("Yesterday", m_StrResMgr.GetString(-1, "MNU_FILTER_DATE_YESTERDAY"));
				DateRangeElement.AddItem("ThisWeek", m_StrResMgr.GetString(-1, "MNU_HOTLIST_THIS_WEEK"));
				DateRangeElement.AddItem("NextWeek", m_StrResMgr.GetString(-1, "MNU_HOTLIST_NEXT_WEEK"));
				DateRangeElement.AddItem("Custom", m_StrResMgr.GetString(-1, "MNU_FILTER_DATE_CUSTOM"));
				
				// The date range starts on "Today" unless a custom range was already switched on.
				string Value = "Today";
				if(CustomRangeOn)
					Value = "Custom";

				DateRangeElement.Value = Value;
				Toolbar.AddElement(DateRangeElement);
			}

			if(BuildListButtonElement == null)
			{
				BuildListButtonElement = new MaxGrid2ToolbarElement("BuildListBtn", m_StrResMgr.GetString(-1, "GEN_HOTLIST_BUILD"), "Button", Page.ResolveUrl("~\\images\\Email\\Ico_Email_BuildEmailList.png"), "");
				Toolbar.AddElement(BuildListButtonElement);
			}

			if(UserListElement == null)
			{
				UserListElement = new MaxGrid2ToolbarElement("OwnerFilter", m_StrResMgr.GetString(-1, "MNU_HOTLIST_USER")+ " ", "Select");

				OptionAccess opa = Master.CreateOptionAccess(LoginString);

				// The current user goes first, then a group marker, then every other user from the
				// hotlist option list. The current user's own key is skipped so that it does not
				// appear twice. The same call with true is what CanModifySelectedUsersTask uses.
				OptionList ol = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, false, opa);
				UserListElement.AddItem(CurrentUser.Key, CurrentUser.DisplayName);
				UserListElement.AddGroup("group1");
				foreach(Option op in ol)
				{
					if(op.FieldValue != CurrentUser.Key)
						UserListElement.AddItem(op.FieldValue, op.DisplayValue);
				}

				// The grid opens on the current user's own hotlist. This value becomes the
				// OwnerKey filter in every search.
				UserListElement.Value = CurrentUser.Key;
				UserListElement.Width = 150;
				Toolbar.AddElement(UserListElement);
			}
				
			if(RefreshButton == null)
			{
				RefreshButton = new MaxGrid2ToolbarElement(RefreshButtonID, m_StrResMgr.GetString(-1, "GEN_REFRESH"), "button", Page.ResolveUrl("~\\images\\AllGrids\\Ico_Refresh.png"), "");
				Toolbar.AddElement(RefreshButton);
			}

            if (Separator1 == null)
            {
                Separator1 = new MaxGrid2ToolbarSeparator();
                Toolbar.AddElement(Separator1);
            }

			if(AddButton == null)
			{
				AddButton = new MaxGrid2ToolbarElement("AddBtn", m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD"), "button", Page.ResolveUrl("~\\images\\AllGrids\\Ico_AddEntry.png"), "");
				Toolbar.AddElement(AddButton);
			}

			if(DeleteButton == null)
			{
				// Only the delete button is given a second image; the add and refresh buttons get
				// an empty string.
				DeleteButton = new MaxGrid2ToolbarElement("DeleteBtn", m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL"), "button", Page.ResolveUrl("~\\images\\AllGrids\\Ico_Delete.png"), Page.ResolveUrl("~\\images\\AllGrids\\Ico_Delete_disable.png"));
				Toolbar.AddElement(DeleteButton);
			}

            if (Separator2 == null)
            {
                Separator2 = new MaxGrid2ToolbarSeparator();
                Toolbar.AddElement(Separator2);
            }

            if (ViewInAbButtonElement == null)
            {
                ViewInAbButtonElement = new MaxGrid2ToolbarElement("ViewInAbBtn", m_StrResMgr.GetString(-1, "GEN_HOTLIST_VIEW_ABOOK"), "Button", Page.ResolveUrl("~\\images\\AllGrids\\Ico_ViewInAddressBook.png"), Page.ResolveUrl("~\\images\\AllGrids\\Ico_ViewInAddressBook.png"));
                Toolbar.AddElement(ViewInAbButtonElement);
            }
            


            if (Separator3 == null)
            {
                Separator3 = new MaxGrid2ToolbarSeparator();
                Toolbar.AddElement(Separator3);
            }

            #region Integration

            if (integrationHelper == null)
                integrationHelper = new IntegrationHelper(Page.Page, Toolbar, m_StrResMgr);
            
            // Runs on every call, not only when the helper is first created.
            integrationHelper.AssignButtons();
            #endregion

            if (ShowAppointmentsElement == null)
            {
                // The Session flag is read once and then removed, so it only sets up the checkbox
                // when the element is first built. Later calls copy the ShowAppointment field
                // instead.
                if (Session["ShowAppointment"] != null)
                {
                    ShowAppointment = Session["ShowAppointment"].ToString() == "1";
                    Session.Remove("ShowAppointment");
                }

                ShowAppointmentsElement = new MaxGrid2ToolbarCheckboxElement("ShowAppointmentChk", m_StrResMgr.GetString(-1, "GEN_ACT_SHOW_APPT"));
                ShowAppointmentsElement.Checked = ShowAppointment;
                Toolbar.AddElement(ShowAppointmentsElement);
            }
            else
            {
                ShowAppointmentsElement.Checked = ShowAppointment;
            }

            // Publishes the checkbox state to Session on every toolbar pass, including a state
            // that OnInitAll or APPOINTMENTACCESS has forced to false.
            Session["_CurrentHotlistIncludeAppointment"] = ShowAppointmentsElement.Checked;
		}

		/// <summary>
		/// Fills ColumnSetupElement with the sorted task column setups and picks its value. The
		/// stored selection for the task grid comes first; if that is null, the user's default
		/// task-grid setup is used; if the value is an empty string and items exist, the first
		/// sorted item is used. For example, with no stored selection, an empty user default and
		/// three setups, the key of the first sorted setup is chosen.
		/// </summary>
		private void LoadColumnSetupElement()
		{
			ColumnSetupAccess ca = Master.CreateColumnSetupAccess(LoginString);
			// The cached sorted user list from Session is handed to the access object before any
			// column setup is read.
			ca.SetSortedUserList(Session["__optionAccessUserCache"]);
			ColumnSetupList csl = ca.ReadTaskColumnSetupList();

			// With no setups, ExceptionMessage is set. ValidateColumnSetup checks that message
			// first and returns null, so no columns or rows are built afterwards.
			if (csl.Count == 0)
			{
				ColumnSet.ExceptionMessage = m_StrResMgr.GetString(-1, "MSG_HOTLIST_NO_COLUMN_FOUND");
			}

            ColumnSetupSelection s = new ColumnSetupSelection(Session, Master, LoginString, CurrentUser);
			// The value is chosen before the items are cleared and refilled, so it does not depend
			// on the list that is about to be rebuilt.
			ColumnSetupElement.Value = s.Get(ColumnSetupSelection.Grid.Task, DEFAULT_HOTLIST_COLUMNSETUP);

			// Cleared first so that reloads through OnToolbarElementReload and REFRESHCOLUMNSETUP
			// do not add the items a second time.
			ColumnSetupElement.Items.Clear();

			csl = MaxData.SortColumnSetupList(csl);
            foreach (ColumnSetup cs in csl)
            {
                ColumnSetupElement.AddItem(cs.Key, cs.Name.Value);
            }

            if (ColumnSetupElement.Value == null)
            {
                ColumnSetupElement.Value = CurrentUser.DefaultColumnSetups.TaskGrid.Value;
            }

            if (ColumnSetupElement.Value == string.Empty && ColumnSetupElement.Items.Count > 0)
            {
                ColumnSetupElement.Value = ((MaxGrid2ToolbarElementItem)ColumnSetupElement.Items[0]).KeyValue;
            }

		}

		/// <summary>
		/// The Id is compared with each element in turn, not in an else chain. A column setup
		/// change stores the new choice and clears ColumnSet, which makes OnColumnData rebuild the
		/// columns. Date range and owner changes rebuild SearchString at once.
		/// </summary>
		public override void OnToolbarChange(string Id, string Value)
		{
			if(Id == ColumnSetupElement.ID)
			{
                ColumnSetupSelection s = new ColumnSetupSelection(Session, Master, LoginString, CurrentUser);
                s.Put(ColumnSetupSelection.Grid.Task, ColumnSetupElement.Value);
				ColumnSet.Clear();
			}

			if(Id == DateRangeElement.ID)
			{
				// Only the exact value "Custom" turns the custom range on. Any other choice turns
				// it off.
				CustomRangeOn = (Value == "Custom");
				SearchString = ConstructSearchString();
			}

			if(Id == UserListElement.ID)
				SearchString = ConstructSearchString();

            if (Id == ShowAppointmentsElement.ID)
                ShowAppointment = ShowAppointmentsElement.Checked;
		}

		/// <summary>
		/// Reloads the column setup list. A Session "UseColumnSetup" string then replaces the value
		/// that LoadColumnSetupElement chose, and ColumnSet is cleared so the columns follow the
		/// new setup.
		/// </summary>
		public override void OnToolbarElementReload(string Id)
		{
			if(Id == ColumnSetupElement.ID)
			{
				LoadColumnSetupElement();

				if(Session["UseColumnSetup"] != null)
				{
					ColumnSetupElement.Value = Page.Session["UseColumnSetup"] as string;
				}

				ColumnSet.Clear();
			}
		}

		/// <summary>
		/// Columns are built only while ColumnSet is empty, so they are rebuilt only after
		/// something clears it. A null list from ValidateColumnSetup leaves the grid without
		/// columns.
		/// </summary>
		public override void OnColumnData()
		{
			if(ColumnSet.IsEmpty())
			{
                ColumnSetupAccess colSetupAccess = Master.CreateColumnSetupAccess(LoginString);
                colSetupAccess.SetSortedUserList(Session["__optionAccessUserCache"]);

                string MessageColumnSetupDisappeared = m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing");
                ColumnList cl = ValidateColumnSetup(ColumnSetupElement.Value, colSetupAccess, 
                    ColumnSetupSelection.Grid.Task, DEFAULT_HOTLIST_COLUMNSETUP, MessageColumnSetupDisappeared);

                if (cl != null)
                {
                    foreach (Column c in cl.Values)
                    {
                        bool IncludeIcon = c.IncludeIcon.Value;
                        bool HasCheck = false;
                        bool CheckCanChange = false;

                        // A column whose text is exactly "{H.DATETIME}", in any case, always gets
                        // an icon. A column whose text contains "{H.COMPLETED}" gets a checkbox
                        // that the user can change.
                        if (c.Text.Value.ToUpper() == "{H.DATETIME}")
                            IncludeIcon = true;

                        if (c.Text.Value.ToUpper().Contains("{H.COMPLETED}"))
                        {
                            HasCheck = true;
                            CheckCanChange = true;
                        }

                        // The stored width is multiplied by 5 for the grid; for example, a width
                        // of 20 becomes 100.
                        ColumnSet.AddColumn(new MaxGrid2Column(c.Header.Value, c.Width.Value * 5, IncludeIcon, HasCheck, false, CheckCanChange));
                    }
                }   // if not null
			}
		}

        /// <summary>
        /// Returns null at once when ExceptionMessage is already set. Otherwise it reads the
        /// requested setup. If that key is empty or the setup has no columns, it clears the stored
        /// selection for the grid, takes the default again and puts it into
        /// ColumnSetupElement.Value. If that also yields no columns, it sets ExceptionMessage and
        /// returns null.
        /// </summary>
        protected ColumnList ValidateColumnSetup(string ColumnSetupKey, ColumnSetupAccess colSetupAccess, ColumnSetupSelection.Grid gridType, string defaultColumnSetup, string MessageColumnSetupDisappeared)
        {
            if (ColumnSet.ExceptionMessage != string.Empty) return null;

            ColumnList cl = null;
            if (!string.IsNullOrEmpty(ColumnSetupKey))
            {
                cl = colSetupAccess.ReadColumnList(ColumnSetupKey, true);
            }

            if (cl == null || cl.Count <= 0)
            {
                // Clear and reload the default column selection for the grid.
                ColumnSetupSelection s = new ColumnSetupSelection(Session, Master, LoginString, CurrentUser);
                s.Clear(gridType);
                // This replaces the toolbar value, so later reads such as ReadTaskView in
                // OnInitAll use the fallback setup.
                ColumnSetupElement.Value = s.Get(gridType, defaultColumnSetup, false);

                if (!string.IsNullOrEmpty(ColumnSetupElement.Value))
                {
                    cl = colSetupAccess.ReadColumnList(ColumnSetupElement.Value, true);
                }

                if (cl == null || cl.Count <= 0)
                {
                    ColumnSet.ExceptionMessage = m_StrResMgr.GetString(-1, "MSG_HOTLIST_NO_COLUMN_FOUND");
                    return null;
                }
            }

            return cl;
        }

		/// <summary>
		/// Full load. It adds the icon table first, rebuilds the search from the toolbar, validates
		/// the column setup and reads the task view. The grid data table is always named
		/// "GridData", and it is empty when the column setup or the read fails.
		/// </summary>
		public override DataTable OnInitAll()
		{
			AddIconData();
			TaskAccess TA = Master.CreateTaskAccess(LoginString);
			// The carry-forward choice is set on the TaskAccess before the view is read.
			TA.CarryForward = CarryForward;

			SearchString = ConstructSearchString();
			if(SearchString == null)
				SearchString = "";
			else if(SearchString.ToUpper().StartsWith("LIST("))
			{
				// A leading "LIST(" in any case is rewritten in upper case; for example, "list(x)"
				// becomes "LIST(x)". The text is then passed to Search.FakeListKeyword.
				SearchString = "LIST"+ SearchString.Substring(4);
				SearchString = Search.FakeListKeyword(SearchString, true);
			}

			DataTable dt = new DataTable();
			TaskList tl = new TaskList();
			AppointmentList al = new AppointmentList();

            ColumnSetupAccess colSetupAccess = Master.CreateColumnSetupAccess(LoginString);
            colSetupAccess.SetSortedUserList(Session["__optionAccessUserCache"]);

            string MessageColumnSetupDisappeared = m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing");
            ColumnList cl = ValidateColumnSetup(ColumnSetupElement.Value, colSetupAccess, 
                ColumnSetupSelection.Grid.Task, DEFAULT_HOTLIST_COLUMNSETUP, MessageColumnSetupDisappeared);

            if (cl != null)
            {
                OptionAccess opa = Master.CreateOptionAccess(LoginString);
                opa.SetSortedUserList(Session["__optionAccessUserCache"]);
                // Appointments are shown only when the selected owner is in the logged-in user's
                // visible-calendar list. Otherwise ShowAppointment is turned off before the view
                // is read.
                bool ShowAppt = CanSeeAppointmentsOfSelectedUser(opa);
                if (!ShowAppt)
                {
                    ShowAppointment = false;
                }

                try
                {
                    // If ReadTaskView throws, dt stays the empty table created above and the grid
                    // receives no rows.
                    dt = colSetupAccess.ReadTaskView(ColumnSetupElement.Value, SearchString, 0,
                        MaxData.GetPortalCultureString(Page.Page), MaxData.GetUsersAndGroupsHashForGrids(Page.Page, colSetupAccess), CarryForward,
                        ref tl, ref al, ShowAppointment, AppointmentSearchString);
                }
                catch (Exception) { }
            }
            else if (ColumnSet.ExceptionMessage == string.Empty) SetError(m_StrResMgr.GetString(-1, "MSG_ColumnSetupDialogErrorMissing"));

			// The grid looks for its rows under the table name "GridData".
			dt.TableName = "GridData";
			return dt;
		}

		/// <summary>
		/// Builds the task filter and the appointment filter from the owner and date range
		/// elements. The static DateRange settings (page, field name, task mode and the culture's
		/// short date pattern) are assigned before CreateFilterRange uses them. The custom start
		/// and end dates come from Storage.
		/// </summary>
		private string ConstructSearchString()
		{
			string Owner = Search.EQ("OwnerKey", UserListElement.Value);
			DateRange.page   = Page.Page;
			DateRange.fieldName = "DateTime";
			DateRange.IsForTasks = true;
			DateRange.DateFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
            Storage s = new Storage(Page.Page);
			string DateRangeSearchString = Valraria.Employee.DateRange.CreateFilterRange(DateRangeElement.Value, s.HotlistCustomRangeStart, s.HotlistCustomRangeEnd);

			// Splitting on double quotes puts the first quoted value at index 1 and the second at
			// index 3. For example, a"X"b"Y"c splits into a, X, b, Y, c.
			string[] Dates = DateRangeSearchString.Split('\"');
			string IntStartDate = Dates[1];
			string IntEndDate = Dates[3];

			// Same owner and date bounds as the task filter, packed as "owner|start|end".
			AppointmentSearchString = UserListElement.Value + "|" + IntStartDate + "|" + IntEndDate;

			return Search.AND(DateRangeSearchString, Owner);
		}

		/// <summary>
		/// Adds an "IconData" table with the image URL and width for each icon code. Row "0" is a
		/// spacer. Then, for each of "Appointment" and "Task", each alarm state 0 and 1, and each
		/// icon 0 to 9, one row is added: 2 × 2 × 10 = 40 rows, 41 in all.
		/// </summary>
		private void AddIconData()
		{
			DataTable iconDt = new DataTable("IconData");
			iconDt.Columns.AddRange(new DataColumn[]{ new DataColumn("Type"), 
													  new DataColumn("Url"),
													  new DataColumn("Width"),
													  new DataColumn("Url2"),
													  new DataColumn("Width2")
											});
			//SPACER
			DataRow dr = iconDt.NewRow(); dr[0] = "0"; dr[1] = Page.ResolveUrl("~\\images\\spacer.gif"); dr[2] = "15";
			iconDt.Rows.Add(dr);

			string[] types = new string[]{"Appointment", "Task"};
			foreach(string t in types)
				for(int alarm = 0; alarm < 2; alarm++)
				for(int i = 0 ; i < 10; i++)
				{
					// For example, "Task__ICON3_ALARM1" points Url to icon3_off.gif and Url2 to
					// alarm.gif. Icon 0 uses the spacer for Url, and alarm state 0 uses the spacer
					// for Url2.
					string code = t + "__ICON" + i + "_ALARM" + alarm;
					dr = iconDt.NewRow(); 
					dr[0] = code;
					if(i == 0)
						dr[1] = Page.ResolveUrl("~\\images\\spacer.gif");
					else
                        dr[1] = Page.ResolveUrl("~\\images\\calendar\\icon" + i + "_off.gif");
					dr[2] = "15";
					dr[3] = (alarm == 0) ? Page.ResolveUrl("~\\images\\spacer.gif") : Page.ResolveUrl("~\\images\\calendar\\alarm.gif");
					dr[4] = "15";

					iconDt.Rows.Add(dr);
				}
			// Added to the result set next to the "GridData" table returned by OnInitAll.
			AddTableToResultSet(iconDt);
		}

		/// <summary>
		/// Any key that is not a task key is treated as an appointment. Each recognised CodeId,
		/// matched case-insensitively, sends back an "ExtraData" array. An unrecognised CodeId
		/// sends nothing.
		/// </summary>
		public override void OnRowExtraData(string CodeId, string RowKey)
		{
			bool IsForAppointment = !ObjectType.IsForObject(RowKey, ObjectType.TaskType);
			if (CodeId.ToUpper() == "CHECKEMAIL")
            {
                // True when the user's email address is not blank after trimming.
                SendDataToClientAndMakeSureItIsExpected("ExtraData", new object[] { (CurrentUser.Details.EmailAddress.ToString().Trim().Length > 0) });
			}
            else if (CodeId.ToUpper() == "APPOINTMENTACCESS")
            {
                // If current user doesn't have the right to view the appointments of the selected user, then
                // the display will restore to showing of the tasks only

                OptionAccess oa = Master.CreateOptionAccess(LoginString);
                // Sends three flags for the selected owner: can see appointments, can modify
                // appointments, can modify tasks. Losing the see right also turns ShowAppointment
                // off.
                bool CanSeeAppt = CanSeeAppointmentsOfSelectedUser(oa);
                if (!CanSeeAppt)
                {
                    ShowAppointment = false;
                }

                bool CanModifyAppt = CanModifySelectedUsersAppointment(oa);
                bool CanModifyTask = CanModifySelectedUsersTask(oa);
                SendDataToClientAndMakeSureItIsExpected("ExtraData", new object[] { CanSeeAppt, CanModifyAppt, CanModifyTask });
			}
			else if(CodeId.ToUpper() == "VIEWINABBTN")
			{
				// For appointments, the address book key is the first of AbEntryKeys. For tasks,
				// it is ParentContactKey, or ParentKey when the contact is empty and the parent is
				// an entry, company, contact or individual. Key stays null, and nothing is sent,
				// when no row was read or the appointment lists no entry keys.
				string Key = null;
				bool Modifiable = false;
				if (IsForAppointment)
				{
					AppointmentAccess AA = Master.CreateAppointmentAccess(LoginString);
					AppointmentList al = AA.ReadListSpecial(RowKey, "", "", "", "", false, 0);
					if (al.Count > 0)
					{
						if (al[0].AbEntryKeys.Count > 0)
						{
							 Key = (string)al[0].AbEntryKeys[0];
						}

						Modifiable = al[0].IsModifiable;
					}
				}
				else
				{
					TaskAccess TA = Master.CreateTaskAccess(LoginString);
					TaskList tl = TA.ReadList(Search.KEY(RowKey));
					if (tl.Count > 0)
					{					
						Key = tl[0].ParentContactKey.Value;
						// a task of an entry has no contact: the entry is its parent
						if (Key.Length == 0 && ObjectType.IsForAbEntryOrCompanyOrContactOrIndividual(tl[0].ParentKey.Value)) Key = tl[0].ParentKey.Value;
						Modifiable = tl[0].IsModifiable;
					}
				}

				if (Key != null)
				{
					SendDataToClientAndMakeSureItIsExpected("ExtraData", new object[]{Key, Modifiable});
				}
			}
            else if (CodeId.ToUpper() == "CARRYFORWARDFLAG")
            {
                // Sends the user's stored calendar setting, not the CarryForward field of this
                // provider.
                SendDataToClientAndMakeSureItIsExpected("ExtraData", new object[] { CurrentUser.Calendar.ForwardUnfinished.Value == 1 });
            }
			else if(CodeId.ToUpper() == "DOCOMPLETE" || CodeId.ToUpper() == "DODELETE")
			{
				/**
				 * DOCOMPLETE and DODELETE send back:
				 * #keyValue
				 * #isAppointment
				 * #occurrenceSelectionRequired
				 * #isRecurring 
				 * #description
				 * #enableComplete
				 * #isValid
				 * #modifiable 
				 */

                if (Session["__ClearSuppressFollowUpCache"] != null)
                {
                    // The flag makes CurrentUser reload from Session, so SuppressFollowUp below is
                    // read from the Session copy of the user.
                    Session.Remove("__ClearSuppressFollowUpCache");
                    CurrentUser = (User)Session["loggedInUser"];
                }

                // Completion is offered unless follow-up is suppressed, and it is withdrawn when
                // the item is already completed. isValid and modifiable stay false when no row is
                // read for the key.
                bool enableComplete = !CurrentUser.Calendar.SuppressFollowUp.Value;
				bool occurrenceSelectionRequired = false;
				bool isRecurring = false;
				string description = "";
				bool isValid = false;
				bool modifiable = false;

                #region Defaults for Appointments and Tasks
                if (IsForAppointment)
                {
                    AppointmentAccess AA = Master.CreateAppointmentAccess(LoginString);

                    AppointmentList AL = AA.ReadListSpecial(RowKey, "", "", "", "", false, 0);

                    if (AL.Count != 0)
                    {
                        Appointment a = AL[0];

                        description = a.Text.Value;
                        isRecurring = (a.IsRecurring.Value == 1);
                        isValid = true;
                        modifiable = a.IsModifiable;

                        if (a.Completed.Value == 1)    // no complete if already complete.
                            enableComplete = false;
                    }
                }
                else
                {
                    TaskAccess TA = Master.CreateTaskAccess(LoginString);

                    TaskList tl = TA.ReadList(Search.KEY(RowKey), 1);
                    if (tl.Count != 0)
                    {
                        isValid = true;
                        modifiable = tl[0].IsModifiable;

                        if (tl[0].Completed.Value == 1)
                            enableComplete = false;
                    }
                } 
                #endregion

                // The array order is the one listed in the block comment above. For DODELETE the
                // enable-complete slot is always false.
                SendDataToClientAndMakeSureItIsExpected("ExtraData",
				    new object[] { 
						RowKey, 
						IsForAppointment,
						occurrenceSelectionRequired,
						isRecurring,
						description,
						(CodeId.ToUpper() == "DOCOMPLETE" ? enableComplete : false),
						isValid,
						modifiable
					});

			}
		}

		/// <summary>
		/// Command names are matched case-insensitively in independent ifs. REFRESHCOLUMNSETUP
		/// returns right after reloading the list and clearing the columns; the other commands are
		/// checked one after another.
		/// </summary>
		public override void OnClientCommand(string CommandId, string RowKey, ArrayList ExtraParamsArray)
		{
			if (CommandId.ToUpper() == "REFRESHCOLUMNSETUP")
			{
				LoadColumnSetupElement();
				ColumnSet.Clear();
				return;
			}

            if (CommandId.ToUpper() == "CHANGECARRYFORWARD")
            {
                // Convert.ToBoolean accepts "true" or "false" in any case and returns false for
                // null. Any other text throws FormatException.
                bool CarryForwardFlag = Convert.ToBoolean(ExtraParamsArray[0] as string);
                CarryForward = CarryForwardFlag;

                // The in-memory calendar setting and the Session value change together.
                // OnToolbarData later reads the Session value back as "1" or "0".
                CurrentUser.Calendar.ForwardUnfinished.Value = CarryForward ? 1 : 0;

                Session["CarryForward"] = CurrentUser.Calendar.ForwardUnfinished.Value;
            }

			// Only task keys can be reassigned. The target user comes from Session, and the task
			// is reassigned only when it was read and is modifiable.
			if (CommandId.ToUpper() == "REASSIGN" && ObjectType.GetObjectType(RowKey) == ObjectType.TaskType)
			{
				string userTo = Session["ReassignToUser"] as string;
				if (string.IsNullOrEmpty(userTo))
				{
					return;
				}
				
				TaskAccess ta = Master.CreateTaskAccess(LoginString);
				TaskList tl = ta.ReadList(Search.KEY(RowKey));
				if ((tl.Count > 0) && tl[0].IsModifiable)
				{
					ta.Reassign(tl[0], userTo);
				}
			}

			if (CommandId.ToUpper() == "COMPLETE")
			{
				bool forAllUsers = false;
				bool forAllOccurences = false;
                bool ReverseCurrentState = true;

				// Expects exactly three strings: all users, all occurrences and reverse state,
				// each compared to "true" without regard to case. Any other count ignores the
				// command.
				if (ExtraParamsArray.Count != 3) return;

				forAllUsers = ((string)ExtraParamsArray[0]).ToLower() == "true";
                forAllOccurences = ((string)ExtraParamsArray[1]).ToLower() == "true";
                ReverseCurrentState = ((string)ExtraParamsArray[2]).ToLower() == "true";

				bool isForAppointment = !ObjectType.IsForObject(RowKey, ObjectType.TaskType);
				if (isForAppointment)
				{
					// isCompleted is passed as true. When reverse state is on, the current
					// completed value is flipped instead.
					CompleteAppt(RowKey, true, forAllUsers, forAllOccurences, ReverseCurrentState);
				}
				else
				{
                    CompleteTask(RowKey, true, ReverseCurrentState);
				}
			}
		}

		/// <summary>
		/// NewVal starts at 1 when IsCompleted is set, else 0. With ReverseCurrentState it becomes
		/// |Completed − 1|, so 0 gives 1 and 1 gives 0. The task is written only when the value
		/// actually changes.
		/// </summary>
		private void CompleteTask(string key, bool IsCompleted, bool ReverseCurrentState)
		{
			if (key == null)
			{
				return;
			}

			NewlyAddedEntryManager newEntryManager = new NewlyAddedEntryManager(this);
			newEntryManager.GrabKey(ObjectType.TaskType);

			TaskAccess	TA				= Master.CreateTaskAccess(LoginString);
			TaskList    tl = TA.ReadList(Search.KEY(key));

			Task        t               = tl[0];
			int         NewVal          = (IsCompleted) ? 1 : 0;

			if (t != null)
			{
                if (ReverseCurrentState)
                {
                    NewVal = Math.Abs(t.Completed.Value - 1);
                }

                if (t.Completed.Value != NewVal)
                {
                    t.Completed.Value = NewVal;

                    try
                    {
                        // If Update throws, the change is dropped and no error reaches the client.
                        TA.Update(t);
                    }
                    catch { }
                }
			}
		}


        /// <summary>
        /// Sets the completed value directly to IsCompleted, without flipping it.
        /// </summary>
        private void CompleteTask(string key, bool IsCompleted)
        {
            CompleteTask(key, IsCompleted, false);
        }

		/// <summary>
		/// Same logic as CompleteTask, but the update carries the all-users and all-occurrences
		/// choices. An empty read leaves everything unchanged.
		/// </summary>
		private void CompleteAppt(string key, bool isCompleted, bool forAllUsers, bool forAllOccurences, bool ReverseCurrentState)
		{
			if (key == null)
			{
				return;
			}

			AppointmentAccess	appAccess		= Master.CreateAppointmentAccess(LoginString);
			AppointmentList		appList			= appAccess.ReadListSpecial(key, "", "", "", "", false, 0);

            if (appList.Count > 0)
            {
                Appointment   app               = appList[0];
                int   NewVal = (isCompleted) ? 1 : 0;

                // We silently return if no appointment found with the same key. The same approachj use
                // in CompleteTask() above. The list has been sent to the client already, and there is
                // a possiblity that the appointment is deleted in the server but the information of the
                // appointment does not get refreshed

                if (app != null)
                {
                    if (ReverseCurrentState)
                    {
                        NewVal = Math.Abs(app.Completed.Value - 1);
                    }

                    if (app.Completed.Value != NewVal)
                    {
                        app.Completed.Value = NewVal;

                        try
                        {
                            appAccess.Update(app, forAllUsers, forAllOccurences);
                        }
                        catch { }
                    }
                }
            }
		}

        /// <summary>
        /// Sets the completed value directly to IsCompleted, without flipping it.
        /// </summary>
        private void CompleteAppt(string key, bool IsCompleted, bool forAllUsers, bool forAllOccurences)
        {
            CompleteAppt(key, IsCompleted, forAllUsers, forAllOccurences, false);
        }

		/// <summary>
		/// With no key given, a newly added task key is taken first and then an appointment key;
		/// null is returned when neither exists. The row is read with the key AND the current owner
		/// filter, so an entry for another owner yields no row. The table is added to the result
		/// set and the key is returned.
		/// </summary>
		public override string OnAddEntry(string NewKey)
		{
			if(NewKey == null || NewKey.Length == 0)
			{
				NewlyAddedEntryManager newEntryMgr = new NewlyAddedEntryManager(this);
				NewKey = newEntryMgr.GrabKey(ObjectType.TaskType);
				if(NewKey == null)
				{
					NewKey = newEntryMgr.GrabKey(ObjectType.AppointmentType);
					if(NewKey == null)
						return null;
				}
			}

			ColumnSetupAccess colSetupAccess = Master.CreateColumnSetupAccess(LoginString);
			colSetupAccess.SetSortedUserList(Session["__optionAccessUserCache"]);

			string KeySearch = Search.KEY(NewKey);
			string Owner = Search.EQ("OwnerKey", UserListElement.Value);
			KeySearch = Search.AND(KeySearch, Owner);
			DataTable dt = new DataTable("GridData");
			TaskList tl = new TaskList();
			AppointmentList al = new AppointmentList();
			string keys = "";
			bool alarmVisible = false;
			if (ObjectType.GetObjectType(NewKey) == ObjectType.AppointmentType)
			{
				AppointmentAccess apptAccess = Master.CreateAppointmentAccess(LoginString);
				// The affected appointment keys are joined with commas; for example, A1 and A2
				// give "A1,A2". That string and alarmVisible go where OnInitAll passes
				// AppointmentSearchString and ShowAppointment.
				ArrayList AllKeyList = apptAccess.GetAppointmentKeysAffected(NewKey, false, true); 
				foreach (string appKey in AllKeyList)
				{
					if (keys.Length > 0) keys += ",";
					keys += appKey;
				}
				alarmVisible = true; //The row has an Alarm Icon
			}
			// With no column setup selected, an empty "GridData" table is still added.
			if (ColumnSetupElement.Value != null)
			{
				dt = colSetupAccess.ReadTaskView(ColumnSetupElement.Value, KeySearch, 0,
					MaxData.GetPortalCultureString(Page.Page), MaxData.GetUsersAndGroupsHashForGrids(Page.Page, colSetupAccess), true, ref tl, ref al, alarmVisible, keys);
				dt.TableName = "GridData";
			}
			
			AddTableToResultSet(dt);
			return NewKey;
		}

		/// <summary>
		/// Re-reads one updated row with the same owner filter and appointment-key handling as
		/// OnAddEntry. An empty key does nothing.
		/// </summary>
		public override void OnUpdateEntry(string UpdateKey)
		{
			if(UpdateKey == null || UpdateKey.Length == 0)
				return;

			ColumnSetupAccess colSetupAccess = Master.CreateColumnSetupAccess(LoginString);
			colSetupAccess.SetSortedUserList(Session["__optionAccessUserCache"]);

			string KeySearch = Search.KEY(UpdateKey);
			string Owner = Search.EQ("OwnerKey", UserListElement.Value);
			KeySearch = Search.AND(KeySearch, Owner);
			DataTable dt = new DataTable("GridData");
			TaskList tl = new TaskList();
			AppointmentList al = new AppointmentList();
			string keys = "";
			bool alarmVisible = false;
			if (ObjectType.GetObjectType(UpdateKey) == ObjectType.AppointmentType)
			{
				AppointmentAccess apptAccess = Master.CreateAppointmentAccess(LoginString);
				ArrayList AllKeyList = apptAccess.GetAppointmentKeysAffected(UpdateKey, false, true);
				foreach (string appKey in AllKeyList)
				{
					if (keys.Length > 0) keys += ",";
					keys += appKey;
				}
				alarmVisible = true; //The row has an Alarm Icon
			}

			if (ColumnSetupElement.Value != null)
			{
				dt = colSetupAccess.ReadTaskView(ColumnSetupElement.Value, KeySearch, 0,
					MaxData.GetPortalCultureString(Page.Page), MaxData.GetUsersAndGroupsHashForGrids(Page.Page, colSetupAccess), true, ref tl, ref al, alarmVisible, keys);
				dt.TableName = "GridData";
			}
			
			AddTableToResultSet(dt);
		}

		public override void OnDeleteRecords(ArrayList ToDelete)
		{
//          1.Check for all users
//				2.Check for all occurrence
//          3. Do Work
            bool allusers = false;
            // A missing AllUsers or AllRecs parameter leaves the matching flag false.
            if (RequestParameters.ContainsKey("AllUsers"))
            {
                allusers = Convert.ToBoolean(RequestParameters["AllUsers"]);
            }

            bool allocc = false;
            if (RequestParameters.ContainsKey("AllRecs"))
            {
                allocc = Convert.ToBoolean(RequestParameters["AllRecs"]);
            }

            AppointmentAccess apptAccess = Master.CreateAppointmentAccess(LoginString);
			TaskAccess        taskAccess = Master.CreateTaskAccess(LoginString);

            //Complete Current Series
            //required an copy of list of keys, stupid .NET don't allow collection modification while enumerate
            ArrayList keysOfRecordsToDelete = new ArrayList();
            keysOfRecordsToDelete.AddRange(ToDelete);

            foreach (string key in keysOfRecordsToDelete) {
                try
                {

                    if (ObjectType.GetObjectType(key) == ObjectType.AppointmentType)
                    {

                        // Complete Current Series
                        // need to handle additional records being deleted when it's 'this and all future'
                        // adding the keys to ToDelete list does the trick, as ToDelete is later
                        // used to call RecordsToRemove.AddRange - related to view getting rid of the
                        // deleted entries

                        if (allocc == true)
                        {
                            ArrayList AllKeyList = apptAccess.GetAppointmentKeysAffected(key, allocc, true);
                            // Applies only to appointments when all occurrences are chosen. Tasks
                            // are deleted by key alone.
                            ToDelete.AddRange(AllKeyList);
                        }

                        apptAccess.Delete(key, allusers, allocc);

                    }
                    else
                    {
                        // The all-users and all-occurrences flags are not used for tasks.
                        taskAccess.Delete(key);
                    }
                }
                catch
                {
                    // if we fail to delete item for some reason, it needs to be removed from the list 
                    ToDelete.Remove(key);
                }
            }
				// RecordsToRemove receives every requested key that did not fail, plus any extra
				// occurrence keys added above.
				RecordsToRemove.AddRange(ToDelete); // we need to bypass readlist() way of refreshing
		}

        /// <summary>
        /// Returns true if logged in user has permission to view/modify the selected user's calendar,
        /// false otherwise
        /// </summary>
        /// <param name="optAccess">Passed to MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf()</param>
        /// <returns>true or false</returns>

        private bool CanSeeAppointmentsOfSelectedUser(OptionAccess optAccess)
        {
            // Appointments of the selected user should only be displayed when the logged in user
            // can see(R) or modify(M) the selected user's calendar. User's own
            // calendar can always be viewed.

            bool CanSeeAppt = false;
            // A linear membership test of the selected owner against the visible-calendar list,
            // built with false. CompareTo equal to 0 uses a culture-sensitive comparison.
            OptionList OptList = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, false, optAccess);

            foreach (Option op in OptList)
            {
                if (op.FieldValue.CompareTo(UserListElement.Value) == 0)
                {
                    CanSeeAppt = true;
                    break;
                }
            }
            return CanSeeAppt;
        }

        /// <summary>
        /// Returns true if logged in user has permission to modify the selected user's calendar, false otherwise
        /// </summary>
        /// <param name="optAccess">Passed to MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf()</param>
        /// <returns>true or false</returns>
        private bool CanModifySelectedUsersAppointment(OptionAccess optAccess)
        {
            // Same test against the list built with true, which this class uses for the modify
            // right.
            OptionList OptList = MaxData.GetUsersLoggedInUserCanSeeOrModifyCalendarOf(Session, true, optAccess);

            foreach (Option op in OptList)
            {
                if (op.FieldValue.CompareTo(UserListElement.Value) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true if logged in user has permission to modify the selected user's hotlist , false otherwise
        /// </summary>
        /// <param name="optAccess">Passed to MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf()</param>
        /// <returns>true or false</returns>

        private bool CanModifySelectedUsersTask(OptionAccess optAccess)
        {
            // The hotlist list built with true. OnToolbarData fills the owner list from the same
            // call with false.
            OptionList OptList = MaxData.GetUsersLoggedInUserCanSeeOrModifyHotlistOf(Session, true, optAccess);

            foreach (Option op in OptList)
            {
                if (op.FieldValue.CompareTo(UserListElement.Value) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the current column setup key, which can be null or empty before a setup is
        /// resolved.
        /// </summary>
        public override string OnIntegrationGetColumnSetupKey()
        {
            return ColumnSetupElement.Value;
        }

        /// <summary>
        /// Totals are built only when requested. Running totals for the given keys, computed with
        /// the current culture's name, are combined with the setup's column list and stored as the
        /// result XML.
        /// </summary>
        protected override void OnReportExtraDataInXml(bool doShowTotals, ArrayList Keys)
        {
            if (doShowTotals)
            {
                ColumnReportHelper columnReportHelper = new ColumnReportHelper(Page.Page, Master, LoginString, "");
                ColumnSetupAccess colSetupAccess = Master.CreateColumnSetupAccess(LoginString);

                Hashtable ht = colSetupAccess.GetTaskRunningTotals(
                    ColumnSetupElement.Value, Keys, CultureInfo.CurrentCulture.ToString());

                SetResultXml(
                    columnReportHelper.GetTotals(
                        colSetupAccess.ReadColumnList(ColumnSetupElement.Value),
                        ht));
            }
        }

        /// <summary>
        /// Applies the current coloring rule to task rows only. Each rule entry's search selects
        /// matching task keys, which are colored and removed from the pending set. The loop stops
        /// once every pending key has matched. For example, with pending T1 and T2, an entry
        /// matching T1 and T9 colors both and leaves T2; a later entry matching T2 empties the set
        /// and the remaining entries are skipped.
        /// </summary>
        public override void OnRowsColorData(ArrayList KeysToPaint)
        {
            ValrariaDataAccess da = new ValrariaDataAccess(Page.Page);

            ColoringRuleList crl = da.ColoringRuleAccess.ReadList(Search.KEY(CurrentColoringRuleKey));
            // An unknown rule key leaves every row uncolored.
            if (crl.Count == 0)
                return;

            ColoringRule cr = crl[0];
            ColoringRuleDataList crdl = da.ColoringRuleAccess.ReadColoringRuleDataList(cr);

            ArrayList keysToQuery = new ArrayList(KeysToPaint);
            ArrayList newKeysToPaint = new ArrayList();

            foreach (string key in keysToQuery)
            {
                if (ObjectType.IsForObject(key, ObjectType.TaskType))
                { //We currently don't need to apply HotListGrid Coloring Rules on Appointments after Application Portal implementation 2007/07/30
                    newKeysToPaint.Add(key);
                }
            }

            ArrayList bkkeylist = new ArrayList();
            foreach (ColoringRuleData crd in crdl)
            {
                string SearchString = da.ColoringRuleAccess.ReadColoringRuleDataSearchString(crd);
                int ForeColor = crd.TextColor.Value;
                int BackColor = crd.BackColor.Value;

                // Matches come from the whole task search, not only from KeysToPaint, so keys
                // outside the page can be colored too.
                ArrayList KeyMatchedList = da.TaskAccess.ReadKeyList(SearchString);

                bkkeylist.Clear();
                foreach (string key in KeyMatchedList)
                {
                    bkkeylist.Add(key);
                    newKeysToPaint.Remove(key);
                }

                ColorData.AddColor(bkkeylist, ForeColor, BackColor);

                if (newKeysToPaint.Count == 0)
                {
                    break;
                }
            }
        }
			
		/// <summary>
		/// Uses the "tasks" page size from the Session helper when there is one, otherwise the base
		/// default.
		/// </summary>
		public override int OnGetDefaultPageSize()
			{
				MaxGridPageSizeHelper pageSizeHelper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
                if (pageSizeHelper != null)
                {
                    return pageSizeHelper.GetDefaultPageSize("tasks");
                }
				
        return base.OnGetDefaultPageSize();
			}

        /// <summary>
        /// Stores the new "tasks" page size for the current user through the Session helper. The
        /// base handler runs only when there is no helper.
        /// </summary>
        public override void OnPageSizeChange(int newPageSize)
			{
                MaxGridPageSizeHelper pageSizeHelper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
                if (pageSizeHelper != null)
                {
					pageSizeHelper.SetDefaultPageSize(Master, LoginString, CurrentUser.UserId.Value, "tasks", newPageSize);
					return;
				}
				
				base.OnPageSizeChange(newPageSize);
			}
		}
