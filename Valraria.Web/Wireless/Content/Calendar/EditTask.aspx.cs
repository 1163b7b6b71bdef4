/*
 * Runs the mobile page that creates or edits a calendar task, and shapes the form for
 * BlackBerry-style browsers. Page_Load reads the "key" request value. A task key that reads a task
 * means editing that task, another key is the record a new task is attached to, and no usable key
 * makes a personal task. On the first request DisplayForm fills the lists, copies the task's date,
 * time, text, priority and completion into them and builds the parent choice. On postback
 * ManageActions reacts to OK or Cancel; OK runs ValidateInput, which in new mode also builds the
 * Task, then SaveInput writes it and redirects to its details.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.MobileControls;
using System.Web.SessionState;
using Valraria.Data;

namespace Valraria.Wireless.Content.Calendar
{
	/// <summary>
	/// Fields are filled on each request by Page_Load and read by the other methods, so every
	/// method below relies on that setup having run first.
	/// </summary>
	public class EditTask : MobilePage, IRequiresSessionState
	{

		/// <summary>
		/// Session key under which DisplayForm keeps the referring path and query, read back when
		/// Cancel is pressed.
		/// </summary>
		private const string BackUrl = "EditTaskBackUrl";

		/// <summary>
		/// Object type codes compared with the results of ObjectType.GetObjectType to decide how a
		/// key is handled.
		/// </summary>
		private const int CaseObjectType = 2;
		private const int OpportunityObjectType = 3;
		private const int TaskObjectType = 9;

		#region Protected Components And Properties

		protected System.Web.UI.MobileControls.DeviceSpecific iPhone;
		protected System.Web.UI.MobileControls.DeviceSpecific devSpec;
		protected System.Web.UI.MobileControls.Panel detailsTaskPanel;
		protected System.Web.UI.MobileControls.Form Form1;

		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
		}

		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax) this.Context.ApplicationInstance; }
		}

		#endregion

		/// <summary>
		/// Localized labels used by the page markup; SetInterfaceStrings fills and binds them on
		/// every request.
		/// </summary>
		protected string interfaceStringDate = "";
		protected string interfaceStringTime = "";
		protected string interfaceStringActivity = "";
		protected string interfaceStringPriority = "";
		protected string interfaceStringCompleted = "";
		protected string interfaceStringOk = "";
		protected string interfaceStringCancel = "";

		#region Initialization



		private OptionAccess optAccess;
		private TaskAccess taskAccess;
		private AddressBookMaster abMaster;
		string LoginString;
		private Valraria.Wireless.PanelControls.Task.PanelControls pcs;
		Task CurrentTask;
		User CurrentUser;
		
		/// <summary>
		/// Starts true; Page_Load sets it to false only when the key names a task that was read
		/// when the page was first shown.
		/// </summary>
		bool NewTaskMode = true;

		Administrator.StrResourceMgr m_StrMgr;

		/// <summary>
		/// Key from the request; null when it could not be read or when a task key read no task.
		/// </summary>
		Encodable CurrentKey;

		/// <summary>
		/// Name of the previous page from BackLinkManagement; SaveInput clears the substitution
		/// when it is the task details page.
		/// </summary>
		private string blLastPage = "";

		/// <summary>
		/// Set all interface strings
		/// </summary>
		private void SetInterfaceStrings()
		{
			// Expects the string manager in session; DataBind pushes the new values into the
			// markup bindings, so it must come after the assignments.
			m_StrMgr = ((Administrator.StrResourceMgr)this.Session["StringResourceManager"]);
			interfaceStringDate = m_StrMgr.GetString(-1,"GEN_CAL_DATE");
			interfaceStringTime = m_StrMgr.GetString(-1,"GEN_CAL_TIME");
			interfaceStringActivity = m_StrMgr.GetString(-1,"GEN_CAL_ACTIVITY");
			interfaceStringPriority = m_StrMgr.GetString(-1,"GEN_CAL_PRIORITY");
			interfaceStringCompleted = m_StrMgr.GetString(-1,"GEN_CAL_COMPLETED");
			interfaceStringOk = m_StrMgr.GetString(-1,"GEN_TXT_OK");
			interfaceStringCancel = m_StrMgr.GetString(-1,"GEN_TXT_CANCEL");
			DataBind();
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Check Access
			abMaster = (AddressBookMaster)SessionManagement.CheckAccess(this);
			// The access check runs first because the address book master it returns creates every
			// data access object below.
			SetInterfaceStrings();   // for localization
			blLastPage = BackLinkManagement.GetLastPage(this);
			BackLinkManagement.SetSubst(this);
			m_StrMgr = ((Administrator.StrResourceMgr)this.Session["StringResourceManager"]);
			LoginString = SessionManagement.LoginString(this);
			optAccess = abMaster.CreateOptionAccess(LoginString);
			taskAccess = abMaster.CreateTaskAccess(LoginString);
			CurrentUser = SessionManagement.CurrentUser(this);

			// Determine if new or edit mode
			try
			{
				// Any failure reading or resolving the key is swallowed. The page then runs in
				// new-task mode, and CurrentKey may stay null, which later code checks for. A task
				// key that reads no task when the page is first shown drops the key, so the page
				// makes a personal task; its postbacks keep the mode it was shown in.
				CurrentKey = new Encodable(this, "key");				
				// Only a task key can open edit mode; any other key type keeps new mode with a
				// blank Task and leaves CurrentKey as the parent to attach.
				if (ObjectType.GetObjectType(CurrentKey.Value) == TaskObjectType)
				{
					CurrentTask = GetTaskByKey(CurrentKey.Value);
					if (!IsPostBack)
						ViewState["KeyReadNoTask"] = CurrentTask == null;
					// ViewState holds an object, so Equals compares the boxed flag; a missing
					// entry compares false and yields edit mode.
					NewTaskMode = Equals(ViewState["KeyReadNoTask"], true);
					if (NewTaskMode)
						CurrentKey = null;
				}
				else
					CurrentTask = new Task();

			}
			catch {}

			// Only a key that survived the mode check is registered in the session table.
			if (CurrentKey != null)
				MaxData.AddKeyToSessionHashTable(this, CurrentKey.Value);

			// Load Task Panel
			pcs = new PanelControls.Task.PanelControls(detailsTaskPanel);

			// Set Header Label
			if (NewTaskMode)
				pcs.Header.Text = m_StrMgr.GetString(-1, "FLD_CAL_NEW_TASK");
			else
				pcs.Header.Text = m_StrMgr.GetString(-1, "FLD_CAL_EDIT_TASK");

			// Adjust task details form for Blackberry.
			System.Web.Mobile.MobileCapabilities capabilities = (System.Web.Mobile.MobileCapabilities)Request.Browser;
			// Browser names containing UNKNOWN count as BlackBerry too. The same test is repeated
			// in PrefillForm, SaveInput and ValidateInput and must match this one, so the text is
			// read from the control that is shown.
			bool isBlackBerry = capabilities.Browser.ToUpper().Contains("UNKNOWN") || capabilities.Browser.ToUpper().Contains("BLACKBERRY");
			// BlackBerry uses the plain HTML textarea and other browsers the mobile Activity
			// control; only one of the two is visible.
			if (isBlackBerry)
			{
				pcs.Activity.Visible = false;
			}
			else
			{
				// Hide the Html Activity panel
				((HtmlTextArea)detailsTaskPanel.Content.FindControl("textareaActivity")).Visible = false;
			}

			// Display details
			if (!IsPostBack)
				DisplayForm();
			else
				ManageActions();
		}

		/// <summary>
		/// Display the form. Initialize values.
		/// </summary>
		private void DisplayForm()
		{
			// The referrer is stored only on the first showing, so Cancel on later postbacks
			// returns to the page that opened the form rather than to this page.
			if (Request != null && Request.UrlReferrer != null)
				this.Session.Add(BackUrl, Request.UrlReferrer.PathAndQuery);
			// fill in select options
			pcs.PrefillLists(taskAccess, optAccess, CurrentUser.Calendar.IntervalMinutes.Value, m_StrMgr);
			// get task details
			if (!NewTaskMode)
				PrefillForm();
			// get parent label details
			SetParentLabel();
		}

		/// <summary>
		/// Prefill the form with task details
		/// </summary>
		private void PrefillForm()
		{
			// Date
			DateTime dateValue = DateTime.Parse(CurrentTask.DateTime.DateValue);
			// Date and time arrive as strings and are parsed with the current culture; this method
			// does not catch a parse failure.
			DateTime timeValue = DateTime.Parse(CurrentTask.DateTime.TimeValue);
			if (CurrentTask.DateTime.Modifiable)
			{
				// hour is the AM/PM list index: 1 for AM, 2 for PM. For 15:30, hour is 2 and
				// hour12 is 3.
				int hour = (timeValue.Hour > 11) ? 2 : 1;
				int hour12 = (hour == 2) ? (timeValue.Hour - 12) : (timeValue.Hour);

				// Only years from 2000 to the current year line up with the year list, as index =
				// year - 2000. A year outside that range is appended as an extra item (two
				// digits, as the list's own) and selected.
				if (dateValue.Year < 2000 || dateValue.Year - 2000 >= pcs.DateYear.Items.Count)
				{
					pcs.DateYear.Items.Add(dateValue.ToString("yy"));
					pcs.DateYear.SelectedIndex = pcs.DateYear.Items.Count - 1;
				}
				else
				{
					pcs.DateYear.SelectedIndex = dateValue.Year - 2000;
				}
				pcs.DateMonth.SelectedIndex = dateValue.Month - 1;
				pcs.DateDay.SelectedIndex = dateValue.Day - 1;

				// Time
				pcs.FromHour.SelectedIndex = (hour12 == 0) ? 12 : hour12;
				pcs.FromMinute.SelectedIndex = timeValue.Minute + 1;
				pcs.FromAmPm.SelectedIndex = hour;
				// Timeless tasks reset all three time lists to their first item, overriding the
				// time just selected.
				if (CurrentTask.Timeless.Value)
				{
					pcs.FromHour.SelectedIndex = 0;
					pcs.FromMinute.SelectedIndex = 0;
					pcs.FromAmPm.SelectedIndex = 0;
				}
			}
			else
			{
				// A date and time that cannot be changed are shown as read-only text instead of
				// lists, and SaveInput then skips its date step.
				pcs.DateYear.Visible = false;
				pcs.DateMonth.Visible = false;
				pcs.DateDay.Visible = false;
				pcs.FromHour.Visible = false;
				pcs.FromMinute.Visible = false;
				pcs.FromAmPm.Visible = false;

				pcs.Date.Visible = true;
				pcs.Date.Text = Common.WriteDate(this, CurrentTask.DateTime.Value);
				pcs.Time.Visible = true;
				pcs.Time.Text = timeValue.ToShortTimeString();
			}

			// Activity
			System.Web.Mobile.MobileCapabilities capabilities = (System.Web.Mobile.MobileCapabilities)Request.Browser;
			bool isBlackBerry = capabilities.Browser.ToUpper().Contains("UNKNOWN") || capabilities.Browser.ToUpper().Contains("BLACKBERRY");
			if (isBlackBerry)
			{
				((HtmlTextArea)detailsTaskPanel.Content.FindControl("textareaActivity")).Value = CurrentTask.Text.Value;
			}
			else
			{
				pcs.Activity.TextValue = CurrentTask.Text.Value;
			}

			// Priority
			foreach (MobileListItem item in pcs.Priority.Items)
			{
				// Selects the first item whose value equals the stored priority; if none matches,
				// nothing is selected here.
				if (item.Value == CurrentTask.Priority.Value)
				{
					item.Selected = true;
					break;
				}
			}

			// Completion
			pcs.Completion.SelectedIndex = (CurrentTask.Completed.Value == 1) ? 0 : 1;

		}

		/// <summary>
		/// Set the parent label
		/// </summary>
		private void SetParentLabel()
		{
			// default parent for new tasks
			if ((CurrentKey == null && NewTaskMode) ||
                (!NewTaskMode && CurrentTask.ParentKey.Value.Length == 0 && CurrentTask.ParentContactKey.Value.Length == 0))
			{
				// Personal label when a new task has no key, or an edited task has neither parent
				// key. The method returns before adding any parent link items, which is why
				// SaveInput checks Items.Count before reading the selection.
				pcs.ParentLabel.Text = m_StrMgr.GetString(-1, "GEN_CAL_PERSONAL_TASK");
				return;
			}
			string sParentString = m_StrMgr.GetString(-1, "GEN_CAL_TASK_WITH");
			AbEntryAccess abEntryAcct = abMaster.CreateAbEntryAccess(LoginString);
			// In new mode the request key itself is the parent. In edit mode it is the task's own
			// key, replaced below by the task's ParentKey when that is set.
			string sParentKey = CurrentKey.Value;
			if (!NewTaskMode)
			{
				// Rereads the task by its key and takes the first result; Page_Load already read
				// CurrentTask the same way.
				TaskList taskList = taskAccess.ReadList(Search.KEY(CurrentKey.Value));
				Task myTask = taskList[0];
				if (!string.IsNullOrEmpty(myTask.ParentKey.Value))
					sParentKey = myTask.ParentKey.Value;
			}
			// The parent's object type picks the display. A task appends CurrentTask.Parent, cases
			// and opportunities fill their own labels, and types 1, 10, 11 and 12 read an address
			// book entry; any other type leaves only the prefix.
			switch (ObjectType.GetObjectType(sParentKey))
			{
				case TaskObjectType:
					sParentString += CurrentTask.Parent.Value;
					break;
				case CaseObjectType:
					CSCaseAccess caseAccess = abMaster.CreateCSCaseAccess(LoginString);
					CSCase currentCSCase = MaxData.getCSCaseByKey(caseAccess, sParentKey);
					this.pcs.CSCaseContact.Visible = true;					
					// Contact text falls back in three steps: the case's own contact with its
					// parent entry, then the contact under the task's ParentContactKey, then the
					// case's ParentName. Any exception in a step moves on to the next.
					if (!string.IsNullOrEmpty(currentCSCase.ContactKey.Value))
                    {
                        try
                        {
                            Contact contact = (Contact)MaxData.getEntryByKey(abEntryAcct, currentCSCase.ContactKey.Value);
                            AbEntry contactParent = MaxData.getEntryByKey(abEntryAcct, contact.ParentKey.Value);
                            this.pcs.CSCaseContact.Text = contact.FullName + " - " + MaxData.getEntryName(contactParent);
                        }
                        catch
                        {
                            try // If no contact found, we search the primary contact for the parent
                            {
                                Contact primaryContact = (Contact)MaxData.getEntryByKey(abEntryAcct, CurrentTask.ParentContactKey.Value);
                                AbEntry primaryParent = MaxData.getEntryByKey(abEntryAcct, primaryContact.ParentKey.Value);
                                this.pcs.CSCaseContact.Text = primaryContact.FullName + " - " + MaxData.getEntryName(primaryParent);
                            }
                            catch
                            {
								this.pcs.CSCaseContact.Text = currentCSCase.ParentName.Value;
                            }
                        }
                    }
                    else
                    {
						this.pcs.CSCaseContact.Text = currentCSCase.ParentName.Value;
                    }

					this.pcs.CSCaseLabel.Visible = true;
					this.pcs.CSCaseLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_CASE_FOR");
					this.pcs.CSCaseParent.Visible = true;
					this.pcs.CSCaseParent.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAcct, currentCSCase.ParentKey));
					this.pcs.CSCaseSubjectLabel.Visible = true;
					this.pcs.CSCaseSubjectLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_CASE_SUBJECT");
					this.pcs.CSCaseSubject.Visible = true;
					this.pcs.CSCaseSubject.Text = currentCSCase.Subject.Value;
					// The deadline is shown only when set. A value that does not parse leaves the
					// deadline text empty, but the label stays visible.
					if (0 < currentCSCase.DeadlineDate.Value.Length)
					{
						this.pcs.CSCaseDeadlineLabel.Visible = true;
						this.pcs.CSCaseDeadlineLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_CASE_DEADLINE");
						this.pcs.CSCaseDeadline.Visible = true;
						this.pcs.CSCaseDeadline.Text = "";
						try
						{
							DateTime t = DateTime.Parse(currentCSCase.DeadlineDate.Value);
							this.pcs.CSCaseDeadline.Text = t.ToShortDateString() + " " + t.ToShortTimeString();
						}
						catch (Exception)
						{
							this.pcs.CSCaseDeadline.Text = "";
						}
					}
					break;
				case OpportunityObjectType:	// Get OPP contact
				{
					OpportunityAccess oppAccess = abMaster.CreateOpportunityAccess(LoginString);
					Opportunity currentOpp = MaxData.getOppEntryByKey(oppAccess, sParentKey);
					this.pcs.OppContact.Visible = true;
					// Same fallback as for cases, but the first step shows the opportunity's
					// ContactName rather than the contact's FullName.
					if (!string.IsNullOrEmpty(currentOpp.ContactKey.Value))
					{
						try
						{
							Contact contact = (Contact)MaxData.getEntryByKey(abEntryAcct, currentOpp.ContactKey.Value);
							AbEntry contactParent = MaxData.getEntryByKey(abEntryAcct, contact.ParentKey.Value);
							this.pcs.OppContact.Text = currentOpp.ContactName + " - " + MaxData.getEntryName(contactParent);
						}
						catch
						{
							try // If no contact found, we search the primary contact for the parent
							{
								Contact primaryContact = (Contact)MaxData.getEntryByKey(abEntryAcct, CurrentTask.ParentContactKey.Value);
								AbEntry primaryParent = MaxData.getEntryByKey(abEntryAcct, primaryContact.ParentKey.Value);
								this.pcs.OppContact.Text = primaryContact.FullName + " - " + MaxData.getEntryName(primaryParent);

							}
							catch
							{
								this.pcs.OppContact.Text = currentOpp.ParentName.Value;
							}

						}
					}
					else
					{
						this.pcs.OppContact.Text = currentOpp.ParentName.Value;
					}


					this.pcs.OppLabel.Visible = true;
					this.pcs.OppLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_FOR");
					this.pcs.OppParent.Visible = true;					
					this.pcs.OppParent.Text = MaxData.getEntryName(MaxData.getEntryByKey(abEntryAcct, currentOpp.ParentKey));
					this.pcs.OppObjectiveLabel.Visible = true;
					this.pcs.OppObjectiveLabel.Text = m_StrMgr.GetString(-1, "GEN_TXT_OPP_OBJECTIVE");
					this.pcs.OppObjective.Visible = true;
					this.pcs.OppObjective.Text = currentOpp.Objective.Value;
					break;
				}
				case 1:
				case 10:
				case 11:
				case 12:
					// Example: a contact entry with a phone yields the prefix, then FullName, ", "
					// and its Parent, then ", " and Phone1. The phone part is skipped when Phone1
					// is empty.
					AbEntry parent = MaxData.getEntryByKey(abEntryAcct, sParentKey);
					sParentString += parent.FullName;
					if (MaxData.IsContact(parent))
						sParentString += ", " + ((Contact)parent).Parent.Value;
					if (parent.Phone1.Value != "")
						sParentString += ", " + parent.Phone1.Value;
					break;
			}
			// The personal choice is offered when the task's parent type is not a case, an
			// opportunity or type 4, or when the task has no parent keys at all.
			if (IsValidPartnerToSwitchToPersonal(CurrentTask.ParentKey.Value) ||
				CurrentTask.ParentKey.Value == "" && CurrentTask.ParentContactKey.Value == "")
			{
				pcs.ParentLink.Items.Add(new MobileListItem(m_StrMgr.GetString(-1, "GEN_CAL_PERSONAL_TASK"), "personal"));
			}
			pcs.ParentLink.Items.Add(new MobileListItem(sParentString, "entry"));
			// The entry item is always added last and selected: index 1 when the personal item
			// comes before it, otherwise index 0.
			if (pcs.ParentLink.Items.Count > 1)
			{
				pcs.ParentLink.Items[1].Selected = true;
			}
			else
			{
				pcs.ParentLink.Items[0].Selected = true;
			}
		}

		/// <summary>
		/// Checks if curret tasks communication can be switched to personal
		/// </summary>
		/// <param name="sParentKey"></param>
		/// <returns></returns>
		private bool IsValidPartnerToSwitchToPersonal(string sParentKey)
		{
			// Returns false only for case, opportunity and type 4 keys; any other result of
			// GetObjectType allows switching to personal.
			int intObjType = ObjectType.GetObjectType(sParentKey);
			return intObjType != CaseObjectType && 
					intObjType != OpportunityObjectType &&
					intObjType != 4;
		}

		/// <summary>
		/// Manage OK or Cancel actions
		/// </summary>
		private void ManageActions()
		{
			// The pressed button is found only from the posted field names. Posted names use ':'
			// as separator where ClientID uses '_', so names are normalized before the suffix
			// match.
			foreach (string key in this.Request.Form.AllKeys)
			{
				if (key.Replace(":", "_").EndsWith(this.pcs.Ok.ClientID) && this.Request.Form[key] != null)
				{
					SaveInput();
				}
				if (key.Replace(":", "_").EndsWith(this.pcs.Cancel.ClientID) && this.Request.Form[key] != null)
				{
					BackLinkManagement.ClearSubst(this);
					// Returns to the referrer that DisplayForm stored; if none was stored, null is
					// passed to ProcessURL as it is.
					string backUrl = BackLinkManagement.ProcessURL(this, this.Session[BackUrl] as string);
					RedirectToMobilePage(backUrl);
				}
			}
		}
		/// <summary>
		/// Save task and return to calendar
		/// </summary>
		private void SaveInput() 
		{
			try
			{
				// Validation runs first because in new mode it also creates CurrentTask. It throws
				// with a localized message, which the catch below shows.
				ValidateInput();
				
				// Regular task
				//
				if (CurrentTask.DateTime.Modifiable)
				{
					int monthVal = (this.pcs.DateMonth.SelectedIndex + 1);
					string hourVal = this.pcs.FromAmPm.SelectedIndex == 2 ?
							 this.m_StrMgr.GetString(-1, "GEN_TXT_PM") : this.m_StrMgr.GetString(-1, "GEN_TXT_AM");
					// Year list values are two digits, prefixed with "20": year "07", month index
					// 2 and day "15" build 15 March 2007, printed as a short date in the current
					// culture.
					string dateValue = new DateTime(int.Parse("20" + this.pcs.DateYear.Selection.Value), monthVal, 
						int.Parse(this.pcs.DateDay.Selection.Value)).ToShortDateString();
					string timeValue = "";
					if (pcs.FromHour.Selection.Value.Length != 0 && pcs.FromMinute.Selection.Value.Length != 0)
						timeValue = pcs.FromHour.Selection.Value + ":" + pcs.FromMinute.Selection.Value + " " + hourVal;
					CurrentTask.DateTime.Value = MaxData.ParseStringToMxDateTime((dateValue + " " + timeValue).TrimEnd());
					// Parsing the time again throws on text the culture cannot read, and the catch
					// turns that into the error message.
					if (timeValue.Length > 0)
						DateTime.Parse(timeValue);
				}
				// Completion is stored as 1 only when the selected value is "Yes"; PrefillForm
				// selects index 0 for completed tasks.
				CurrentTask.Completed.Value = (this.pcs.Completion.Selection.Value == "Yes") ? 1 : 0;
				if (pcs.Priority.Selection != null)
					CurrentTask.Priority.Value = pcs.Priority.Selection.Value;
				string textActivity = "";
				System.Web.Mobile.MobileCapabilities capabilities = (System.Web.Mobile.MobileCapabilities)Request.Browser;
				bool isBlackBerry = capabilities.Browser.ToUpper().Contains("UNKNOWN") || capabilities.Browser.ToUpper().Contains("BLACKBERRY");
				if (isBlackBerry)
				{
					textActivity = ((HtmlTextArea)detailsTaskPanel.Content.FindControl("textareaActivity")).Value;
				}
				else
				{
					// Use mobile control
					textActivity = pcs.Activity.TextValue;
				}
				CurrentTask.Text.Value = textActivity;

				// Check if we need to remove parent when users chooses "Personal"
				if (pcs.ParentLink.Items.Count > 0 &&
						pcs.ParentLink.Selection.Value == "personal")
				{
					// Choosing Personal clears only ParentContactKey and leaves ParentKey as it
					// is. For a new task, ValidateInput has already built a Task without the key.
					CurrentTask.ParentContactKey.Value = "";
				}

				// Save changes
				if (NewTaskMode)
					taskAccess.Insert(CurrentTask);
				else
					taskAccess.Update(CurrentTask);

				// return to the same task details
				if (blLastPage == "blCalTaskDetails")
					BackLinkManagement.ClearSubst(this);
                // Both save paths end by going to the details page of the saved task, using its
                // key.
                RedirectToMobilePage(UrlManagement.TaskDetailsUrl(CurrentTask.Key));
			}
			catch(Exception er)
			{
				// Failures are shown on the form after the localized prefix instead of being
				// rethrown, so the page renders again with the user's input.
				pcs.ErrorMessage.Text = m_StrMgr.GetString(-1, "GEN_CAL_ERR_WITH_SPACE") + er.Message;
			}
		}

		/// <summary>
		/// Checks the entered input for validity
		/// </summary>
		private void ValidateInput()
		{
			// New mode builds a fresh Task on each save: with the request key as its parent unless
			// Personal is chosen, and with no parent otherwise.
			if (NewTaskMode)
			{
				if (CurrentKey != null && pcs.ParentLink.Selection.Value != "personal")
				CurrentTask			= new Task(CurrentKey.Value);
				else
				CurrentTask			= new Task();
			}
			string hourVal = (this.pcs.FromAmPm.SelectedIndex == 2)
				? m_StrMgr.GetString(-1, "GEN_TXT_PM") : m_StrMgr.GetString(-1, "GEN_TXT_AM");

			// Date & Time
			//
			string timeValue = "";
			if (pcs.FromHour.Selection.Value.Length != 0 && pcs.FromMinute.Selection.Value.Length != 0)
				timeValue = pcs.FromHour.Selection.Value + ":" + pcs.FromMinute.Selection.Value + " " + hourVal;
			int monthVal = (this.pcs.DateMonth.SelectedIndex + 1);
			if (0 < timeValue.Length)
			{
				// An unreadable time throws a parse exception here, not the localized date
				// message.
				DateTime.Parse(pcs.FromHour.Selection.Value + ":" + pcs.FromMinute.Selection.Value + " " + hourVal);
			}
			try
			{
				// Builds the date only to test it: day 30 in month 2 makes the DateTime
				// constructor throw, which is reported as MSG_CAL_INVALID_DATE.
				new DateTime(int.Parse("20" + this.pcs.DateYear.Selection.Value), monthVal
					, int.Parse(this.pcs.DateDay.Selection.Value)).ToShortDateString();
			}
			catch
			{
				throw new Exception(m_StrMgr.GetString(-1, "MSG_CAL_INVALID_DATE"));
			}

			// Activity
			//
			string textActivity = "";
			System.Web.Mobile.MobileCapabilities capabilities = (System.Web.Mobile.MobileCapabilities)Request.Browser;
			bool isBlackBerry = capabilities.Browser.ToUpper().Contains("UNKNOWN") || capabilities.Browser.ToUpper().Contains("BLACKBERRY");
			if (isBlackBerry)
			{
				textActivity = ((HtmlTextArea)detailsTaskPanel.Content.FindControl("textareaActivity")).Value;
			}
			else
			{
				// Use mobile control
				textActivity = pcs.Activity.TextValue;
			}
			// Text rules come from the task's Text field: mandatory, then maximum length, then
			// minimum length. The first rule that fails throws.
			if (string.IsNullOrEmpty(textActivity) && CurrentTask.Text.Mandatory)
				throw new Exception(m_StrMgr.GetString(-1, "MSG_CAL_ACT_TXT_EMPTY"));
			if (textActivity.Length > CurrentTask.Text.MaximumCharacters)
				throw new Exception(string.Format(m_StrMgr.GetString(-1, "MSG_CAL_ACT_TXT_TOO_LONG"), CurrentTask.Text.MaximumCharacters));

			if (textActivity.Length < CurrentTask.Text.MinimumCharacters)
				throw new Exception(string.Format(m_StrMgr.GetString(-1, "MSG_CAL_ACT_TXT_TOO_SHORT"), CurrentTask.Text.MinimumCharacters));
		}

		/// <summary>
		/// Returns a task based on its key
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		private Task GetTaskByKey(string key)
		{
			// An empty key returns null without a read; otherwise the first matching task is
			// returned, or null when none match.
			if(key != "")
			{
				TaskList tasks = taskAccess.ReadList(Search.KEY(key));
				if (tasks.Count > 0)
				{
					return tasks[0];
				}
			}
			return null;
		}

		#endregion

		#region Handlers

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// Components are set up before the base OnInit raises the Init event.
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
	}
}
