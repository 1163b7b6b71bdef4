using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Valraria.Web.UI;
using Valraria.Data;
using Valraria.External.Comparers;
using Valraria.External;
using Valraria.External.StaticClasses;
using Valraria.External.UserAndGroupControls;
using Valraria.External.DateTimeControls;
using Valraria.Web.UI.MaxGrid;
using Label=System.Web.UI.WebControls.Label;
using Panel=System.Web.UI.WebControls.Panel;
using Valraria.Web.UI.ActionsFooter;
using Valraria.Administrator;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	// 	<document file="WebRoot/External/Dialogs/TabbedDialogs/Tabs/ABNotes.xml">
	public class ABNotes : MaxContentControl
	{
		#region properties

		private const MaxTabbedDialogMode MyViewMode = MaxTabbedDialogMode.edit;

		private const string TypeFilterID = "TypeFilter";
		private const string HiddenFieldForSorting = "noteSortExpr";
		private const string NOTES_LAST_SELECTED_KEY = "notes_LAST_SELECTED_KEY";
		protected MaxGrid2 notesGrid;
		protected Panel panelView;
		protected Label noteLabel;
		protected ImageButton PreviousNoteButton;
		protected ImageButton NextNoteButton;
		protected TextBox noteText;
		protected TextBox noteDate;
		protected TextBox noteTime;
		protected Table Table1;
		protected Panel panelEdit;
		protected HtmlGenericControl winTabContent;
		private MaxGridFilter TypeFilter;
		private User CurrentUser;
		private bool ShowAll;
		private MaxGridToolbarCheckbox ShowAllCheckbox;
		private int ErrorMode = 0;
		private string SortExpression = "";
		private GroupAccess groupAccess;
		private Valraria.Data.UserAccess userAccess;
		private NoteAccess noteAccess;
		private OptionAccess optionAccess;
		private MxObject CurrentEntry;
		private Note CurrentNote;
		private StrResourceMgr m_StrMgr;
		private ArrowButtonManager ButtonManager;

		#endregion
		
		#region Page events
		
		private int hidSeconds
		{
			get
			{
				if (ViewState["hidSecond"] == null)
					return 0;
				else
					return (int)(ViewState["hidSecond"]);
			}
			set
			{
				ViewState["hidSecond"] = value;
			}
		}

		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			SetInterfaceStrings();			

			Response.Write ( " <script>var NoteDate=\"" + noteDate.ClientID +"\";\t</script>");

			if ( Page.Request[HiddenFieldForSorting] != "") SortExpression = Convert.ToString(Page.Request[HiddenFieldForSorting]);
			else SortExpression = "";

			// Fixed problem that filter select in notes grid is reset to first value when other grid events fired.			
			if(ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != MaxBaseClass.oppObjectType 
				&& ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != MaxBaseClass.csCaseObjectType 
				&& ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != MaxBaseClass.promoObjectType 
				&& Page.Request[HiddenFieldForSorting] != null && Page.Request[noteText.ClientID.Replace("_noteText", ":noteText")] == null)
			{
                Session["showAllNoteFilterValue"] = Page.Request["ShowAll"] == null ? false : true;
			}


			PreviousNoteButton.ToolTip = m_StrMgr.GetString(-1, "GEN_ABOOK_PREV_NOTE");
			NextNoteButton.ToolTip = m_StrMgr.GetString(-1, "GEN_ABOOK_NEXT_NOTE");

			SetFilter();

			if ( !IsPostBack ) RefreshContent();
		}

		bool GlobalSetupIsDone = false;

		private void GlobalSetup()
		{
			if ( GlobalSetupIsDone ) return;
			GlobalSetupIsDone = true;

			TabDialog = (MaxTabbedDialog) Parent.Parent.Parent;

			// hide download button
			TabDialog.HideDownloadButton ();


			if ( TabDialog.Mode == MaxTabbedDialogMode.view ) TabDialog.Mode = MyViewMode;

			string windowTabContentCss="windowTabContentFull";

			if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxBaseClass.workgroupObjectType ||
				ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxBaseClass.publicAddressBookObjectType ||
				ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxBaseClass.publicAddressBookReadOnlyObjectType)
			{
				
				CurrentEntry = ((MaxTabbedAbDialog) TabDialog).CurrentEntry;
				windowTabContentCss = "windowTabContent";
			}
			else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxBaseClass.csCaseObjectType )
			{
				CurrentEntry = ((MaxTabbedCaseDialog) TabDialog).CurrentEntry;
			}
			else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxBaseClass.oppObjectType )
			{
				CurrentEntry = ((MaxTabbedOpportunityDialog) TabDialog).CurrentEntry;
			}
			else if (ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxBaseClass.promoObjectType )
			{
				CurrentEntry = ((MaxTabbedCampaignDialog) TabDialog).CurrentEntry;
			}

			winTabContent.Attributes.Add ("class", windowTabContentCss);
			
			CurrentUser = TabDialog.CurrentUser;

			if ( !CurrentUser.Rights.NoteInsert.Value )
			{
				TabDialog.DisableAddButton ();
			} 
			else TabDialog.EnableAddButton ();

			// Reset delete button. It is turned back on when we have something to delete.
			TabDialog.DisableDeleteButton ();
			
			panelView.Visible = ( TabDialog.Mode == MaxTabbedDialogMode.edit );
			panelEdit.Visible = ( TabDialog.Mode == MaxTabbedDialogMode.add );
			noteAccess = TabDialog.Master.CreateNoteAccess(TabDialog.LoginString);
			userAccess = TabDialog.Master.CreateUserAccess(TabDialog.LoginString);
			groupAccess = TabDialog.Master.CreateGroupAccess(TabDialog.LoginString);
			optionAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);

			// reset the button state
			TabDialog.DisableDeleteButton();
			TabDialog.DisableEditButton();
			SetStylesForDisabledButtons();
		}


		private void SetStylesForDisabledButtons() 
		{
			IEnumerator enu = Page.Controls.GetEnumerator();

			while (enu.MoveNext())
			{
				Control parent = (Control)enu.Current;

				if (parent.ClientID.IndexOf("Form") > -1) 
				{
					IEnumerator enu2 = parent.Controls.GetEnumerator();

					while (enu2.MoveNext())
					{
						Control child = (Control)enu2.Current;

						foreach (Control button in child.Controls) 
						{
							if (button.ClientID.IndexOf("AFBTN") > -1) 
							{
								try
								{
									Button b = (Button)button;
									b.CssClass = b.Enabled ? "button" : "disabledButton";
								}
								catch (Exception) { }	//fails for certain types of buttons (combobox). Never mind.
							}
						}
					}
				}
			}
		}
		#endregion
		

		
		#region MaxMaxContentControl implementation
		
		public override void RefreshContent()
		{
			GlobalSetup();

			TabDialog.HideDownloadButton();
			TabDialog.DisableDownloadButton();
			TabDialog.ClearAddButtonOnClick();
			TabDialog.ClearEditButtonOnClick();
			TabDialog.ClearSaveButtonOnClick();

			InitButtonManager();
			
			if (TabDialog.Mode == MaxTabbedDialogMode.edit)
			{
				DisplayInViewMode();
			}
			else
			{
				DisplayInEditMode();
			}

			SetStylesForDisabledButtons();
		}

		private string SelectedType
		{
			get 
			{ 
				if ( Session["__selected_type"] == null )
				{
					Session["__selected_type"] = "";
				}
				return Session["__selected_type"] as string; 
			}
			set { Session["__selected_type"] = value; }
		}

		private void SetFilter()  
		{
			if (TypeFilter == null)
			{
				TabDialog = (MaxTabbedDialog) Parent.Parent.Parent;

				if (optionAccess == null) optionAccess = TabDialog.Master.CreateOptionAccess(TabDialog.LoginString);
				OptionList options = optionAccess.ReadList(new Note(TabDialog.CurrentEntryKey).Type);
				options.Add(new Option(-1, "Other", "7777776"));

				ArrayList ordered = new ArrayList(options.Count);

				foreach(Option opt in options)
				{
					ordered.Add(opt);
				}

				ordered.Sort(new OptionsComparer());

				options.Clear();

				foreach(Option opt in ordered)
				{
					options.Add(opt);
				}

                TypeFilter = new MaxGridFilter(TypeFilterID, "Type:", options, SelectedType);
                TypeFilter.FilterFormatString = Search.EQ(new Note().Type.FieldName, "{0}");
                
				//this is used to filter alle entries ("All" item in menu)

				TypeFilter.AllOption = true;
				TypeFilter.AllOptionText = m_StrMgr.GetString(-1, "GEN_ABOOK_ALL_TYPES");
				TypeFilter.AllOptionValue = "";
			}

			if (ShowAllCheckbox == null)
			{
				if(ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != MaxBaseClass.oppObjectType 
					&& ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != MaxBaseClass.csCaseObjectType 
					&& ObjectType.GetObjectType(TabDialog.CurrentEntryKey) != MaxBaseClass.promoObjectType)
				{
					try
					{
						ShowAll = bool.Parse(Session["showAllNoteFilterValue"].ToString());
					}
					catch (Exception)
					{
						ShowAll = false;
					}

					ShowAllCheckbox = new MaxGridToolbarCheckbox ("ShowAll", "Show All", ShowAll, "");
					ShowAllCheckbox.Visible = true;
				}
				else
				{
					ShowAll = false;
					ShowAllCheckbox = new MaxGridToolbarCheckbox("ShowAll", "Show All", ShowAll, "");
					ShowAllCheckbox.Visible = false;
				}
				
			}
		}

		private void dataProvider_InitData(DataTable dataTable)
		{
			ButtonManager.AddKeyList(GetKeyList(dataTable.DefaultView));
		}
		
		private ArrayList GetKeyList(DataView dvGrid)
		{
			if (dvGrid == null || dvGrid.Count == 0)
			{
				return new ArrayList();
			}

			ArrayList keysList = new ArrayList();

			for (int i = 0; i < dvGrid.Count; i++)
			{
				string key = dvGrid[i].Row.ItemArray[0].ToString();

				keysList.Add(key);

			}
			return keysList;
		}

		private void DisplayInViewMode()
		{
			NoteGridDataProvider dataProvider  =(NoteGridDataProvider)MaxGrid2DataServer.FindDataProvider (Page, notesGrid.ClientID);

			if (dataProvider==null)
			{
				dataProvider=new NoteGridDataProvider ((AddressBookMaster)Session["maxab"],(string)Session["loginstring"],CurrentUser,m_StrMgr);
				dataProvider.InitData += new MaxGrid2DataProvider.MaxGrid2InitDataEventHandler(dataProvider_InitData);

				notesGrid.SortDirection = true;
			}

			dataProvider.ParentKey = TabDialog.CurrentEntryKey;
			notesGrid.CurrentKey = SelectedKey;
			notesGrid.DataProvider = dataProvider;
			notesGrid.AllowSorting=true;

			if ( !CurrentUser.Rights.NoteInsert.Value )
			{
				TabDialog.LockButton ("Add");
			}

			TabDialog.LockButton("Delete");
		}

		private void DisplayInEditMode()
		{
			Page.RegisterHiddenField(HiddenFieldForSorting, SortExpression);

			JavaScript.SetFocusOn(Page, noteText.ClientID);

			bool isAdd = false;

            if (SelectedKey != "" && SelectedKey!=null)
			{
                Session[NOTES_LAST_SELECTED_KEY] = SelectedKey;
                NoteList readList = noteAccess.ReadList(Search.KEY(SelectedKey));
				if ( readList.Count > 0 )
				{
					CurrentNote = readList[0];
				}
			}
			else 
			{
				isAdd = true;
				if(ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxBaseClass.csCaseObjectType)
					CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultCSCaseNote(CurrentUser.Key));
				else if(ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxBaseClass.oppObjectType)
					CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultOpportunityNote(CurrentUser.Key));
				else
					CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultAbEntryNote(CurrentUser.Key));

				CurrentNote.DateTime.Value = MaxData.ParseStringToMxDateTime(DateTime.Now.ToShortDateString()+ " " + DateTime.Now.ToShortTimeString());
				CurrentNote.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			}

			ButtonManager.EnableButtons (SelectedKey);
				
			if (ErrorMode != 1 && CurrentNote != null)
			{
					noteText.Text			= CurrentNote.Text.Value;
					noteText.MaxLength = CurrentNote.Text.MaximumCharacters;
					noteDate.Text = DateTime.Parse(CurrentNote.DateTime.DateValue).ToShortDateString();
					noteTime.Text = DateTime.Parse(CurrentNote.DateTime.Value).ToShortTimeString(); 

					hidSeconds = DateTime.Now.Second;
				
				bool allowedToUpdate = false;
				bool readOnly = false;

				readOnly = IsNotFullAccess() || ObjectType.GetObjectType(CurrentEntry.Key) == 2; //No update of Cs Case notes on edit


				if (isAdd)
				{
					allowedToUpdate = CurrentUser.Rights.NoteInsert.Value;
					readOnly = IsNotFullAccess(); 
				}

				noteText.ReadOnly = readOnly || !allowedToUpdate;
				noteDate.ReadOnly = true;
				noteTime.ReadOnly = true;

				if ( readOnly || !allowedToUpdate)
				{
					TabDialog.DisableSaveButton ();
					noteText.CssClass = "toolbar_entry_white_disabled";
					noteDate.CssClass = "toolbar_entry_white_disabled";
					noteTime.CssClass = "toolbar_entry_white_disabled";
				}
				else
				{
					TabDialog.EnableSaveButton ();
					noteText.CssClass = "toolbar_entry";
					noteDate.CssClass = "toolbar_entry";
					noteTime.CssClass = "toolbar_entry";
				}

				noteDate.CssClass = "toolbar_entry_white_disabled";
				noteTime.CssClass = "toolbar_entry_white_disabled";

				PrepareCombos(CurrentNote);
			}

			SetStylesForDisabledButtons();
		}

		#endregion

		#region Button events and methods
		protected string interfaceStringProp = "";
		protected string interfaceStringTime = "";
		protected string interfaceStringDate = "";

		private void SetInterfaceStrings()
		{
			interfaceStringProp = m_StrMgr.GetString(-1, "GEN_ABOOK_PROP_TOOLTIP");
			interfaceStringTime = m_StrMgr.GetString(-1, "GEN_ABOOK_TIME");
			interfaceStringDate = m_StrMgr.GetString(-1, "GEN_ABOOK_DATE");

			string[,] JSStringArray = new string[,]
				{{"JSS_MsgConfirmDelNote","MSG_CONFIRM_DEL_NOTE"},
				{"JSS_MsgSelNoteToDel","MSG_SEL_NOTE_TO_DEL"}
				};

			JSStringBuilder jsStrBuilder = new JSStringBuilder (JSStringArray);
			Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "__JSSTRING_SCRIPT__", jsStrBuilder.GetGeneratedString(m_StrMgr,true));
		}
		#endregion
	
		#region Web Form IDesign Code
		
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			PreviousNoteButton.Click += new ImageClickEventHandler(PreviousNoteButton_Click);
			NextNoteButton.Click += new ImageClickEventHandler(NextNoteButton_Click);
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{    
			m_StrMgr = (StrResourceMgr)(Session["StringResourceManager"]);
		}
		#endregion

		#region Private methods
		private bool IsNotFullAccess()
		{
			bool readOnly = true;
			Valraria.Data.User loginUser = (Valraria.Data.User)Session["loggedInUser"];

			if( !loginUser.Rights.AllowModifyDeleteOtherUsersNotes.Value )
			{
				if( CurrentNote.Owner.Value != "" && CurrentNote.Owner.Value != loginUser.Key )
				{
					GroupList groupList = userAccess.ReadGroupList(loginUser);
					foreach(Group g in groupList)
					{
						if( g.Key == CurrentNote.Owner.Value )
						{
							readOnly = false;
							break;
						}
					}
				}
				else
				{
					readOnly = false;
				}
			}
			else
			{
				readOnly = false;
			}
			return readOnly;
		}

		#endregion

		#region Web methods

		private void ToAddMode ()
		{
			SelectedKey = "";
			if(ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxBaseClass.csCaseObjectType)
				CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultCSCaseNote(CurrentUser.Key));
			else if(ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxBaseClass.oppObjectType)
				CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultOpportunityNote(CurrentUser.Key));
			else
				CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultAbEntryNote(CurrentUser.Key));

			CurrentNote.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());

			TabDialog.Mode = MaxTabbedDialogMode.add;
			noteLabel.Text = m_StrMgr.GetString(-1, "GEN_ABOOK_ADD_NOTE");
			
			// we have to set this up again -- buttons only
			panelView.Visible = ( TabDialog.Mode == MaxTabbedDialogMode.edit );
			panelEdit.Visible = ( TabDialog.Mode == MaxTabbedDialogMode.add );

			OnContentUpdate();
		}


		public override bool DoAction(MaxActionEnum Action)
		{
			if (Action != MaxActionEnum.back)
				GlobalSetup();

			ErrorMode = 0;

			switch (Action)
			{
				case MaxActionEnum.back:
				{
					return true;
				}
				case MaxActionEnum.add:
				{
					ToAddMode();
					break;
				}
				case MaxActionEnum.save:
				{
					if (SaveNote ())
					{
						TabDialog.Mode = MaxTabbedDialogMode.edit;

						GlobalSetupIsDone = false;
					}
					else
					{
						TabDialog.Mode = MaxTabbedDialogMode.add;
						GlobalSetupIsDone = false;
						ErrorMode = 1;

						panelView.Visible = ( TabDialog.Mode == MaxTabbedDialogMode.edit );
						panelEdit.Visible = ( TabDialog.Mode == MaxTabbedDialogMode.add );
						InitButtonManager ();
						DisplayInEditMode();
						return false;
					}
					break;
				}
				case MaxActionEnum.cancel:
				{
					TabDialog.Mode = MaxTabbedDialogMode.edit;
					GlobalSetupIsDone = false;
					break;
				}
				case MaxActionEnum.del:
				{

					DeleteNotes ();
					break;
				}
				case MaxActionEnum.edit:
				{
                    noteLabel.Text = m_StrMgr.GetString(-1, "GEN_ABOOK_EDIT_NOTE");
                    SelectedKey = notesGrid.CurrentKey;
					TabDialog.Mode = MaxTabbedDialogMode.add;
					GlobalSetupIsDone = false;
					OnContentUpdate();
					break;
				}
			}
			return true;
		}
		
		private void DeleteNotes ()
		{
			RefreshContent();
		}

		private void DeleteNote (string noteKey)
		{
			try
			{
				if (noteKey != "")
				{
					noteAccess.Delete (noteKey);
				}
			}			
			catch (Exception){}
		}
		
		private void notesGrid_SortCommand(object source, DataGridSortCommandEventArgs e) 
		{			
			SortExpression = (new SortExpressionManager(e, SortExpression)).SortExpression;

			OnContentUpdate();
			RefreshContent();
		}
		
		private void notesGrid_RowClick(object sender, EventArgs e)
		{
            SelectedKey = notesGrid.CurrentKey;			
			TabDialog.Mode = MaxTabbedDialogMode.add;
			noteLabel.Text = m_StrMgr.GetString(-1, "GEN_ABOOK_EDIT_NOTE");
			OnContentUpdate();
			RefreshContent();
		}


		private string ConstructNotePrefix()
		{
			string notePrefix = m_StrMgr.GetString(-1, "MSG_NOTE_ENTRY_PREFIX") + "\r\n";
			return string.Format(notePrefix, ExternalSessionManagement.GetPortalName(this.Page), ExternalSessionManagement.GetCurrentUserFullName(this.Page));
		}

		private bool SaveNote ()
		{
			//skip save if text is read-only - notes categories readonly permission
			if (!noteText.Enabled)
				return true;
			

			if (SelectedKey == "")
			{
				if(ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxBaseClass.csCaseObjectType)
					CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultCSCaseNote(CurrentUser.Key));
				else if(ObjectType.GetObjectType(TabDialog.CurrentEntryKey) == MaxBaseClass.oppObjectType)
					CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultOpportunityNote(CurrentUser.Key));
				else
					CurrentNote = new Note(CurrentEntry.Key, noteAccess.ReadDefaultAbEntryNote(CurrentUser.Key));

				CurrentNote.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			}
			else
			{
				NoteList readList = noteAccess.ReadList(Search.KEY(SelectedKey));
				if ( readList.Count > 0 )
				{
					CurrentNote = readList[0];
				}
			}
			
			if (noteText.Text.Trim () == "")
			{
				SessionVars.Alert (Page, m_StrMgr.GetString(-1, "MSG_ABOOK_EMPTY_NOTE"));
				return false;			
			}

			if (noteText.Text.Length > CurrentNote.Text.MaximumCharacters)
			{
				SessionVars.Alert (Page, string.Format(m_StrMgr.GetString(-1, "MSG_ABOOK_NOTE_TOO_LONG"), CurrentNote.Text.MaximumCharacters));
				return false;			
			}

			DateTime d,t;
			try
			{
				d = DateTime.Parse(noteDate.Text);
				t = DateTime.Parse(noteTime.Text);

				t=t.AddSeconds(hidSeconds);
				if (4 != d.Year.ToString().Length) throw new Exception();
			}
			catch (Exception)
			{
				SessionVars.Alert (Page, m_StrMgr.GetString(-1, "MSG_ABOOK_NOTE_INVALID_DATE_TIME"));
				return false;
			}

			CurrentNote.Text.Value = noteText.Text;
			CurrentNote.DateTime.DateValue =  d.Year.ToString("0000") + "-" + d.Month.ToString("00") + "-" + d.Day.ToString("00");
			CurrentNote.DateTime.TimeValue = t.Hour.ToString("00") + ":" + t.Minute.ToString("00") + ":" + t.Second.ToString("00");
				

			//note categorie saved in session or in web profile per user
			if (ObjectType.GetObjectType(CurrentEntry.Key) == MaxBaseClass.csCaseObjectType)
				CurrentNote.Category.Value=ExternalSessionManagement.GetCustomerServiceNoteCategory(Page);
			else if (ObjectType.GetObjectType(CurrentEntry.Key) == MaxBaseClass.oppObjectType)
				CurrentNote.Category.Value=ExternalSessionManagement.GetOpportunityNoteCategory(Page);
			else if ( ObjectType.GetObjectType(CurrentEntry.Key) == MaxBaseClass.abEntryObjectType || 
				  ObjectType.GetObjectType(CurrentEntry.Key) == MaxBaseClass.publicAddressBookObjectType ||
				  ObjectType.GetObjectType(CurrentEntry.Key) == MaxBaseClass.publicAddressBookReadOnlyObjectType ||
				  ObjectType.GetObjectType(CurrentEntry.Key) == MaxBaseClass.workgroupObjectType )
				CurrentNote.Category.Value=ExternalSessionManagement.GetAbEntryNoteCategory(Page);

			try
			{
				if (SelectedKey == "")
				{
					// append text with prefix string
					string notePrefix = ConstructNotePrefix();
					CurrentNote.Text.Value = notePrefix + noteText.Text;
					noteAccess.Insert(CurrentNote);
                    Session[NOTES_LAST_SELECTED_KEY] = CurrentNote.Key;
				}
				else
				{
					noteAccess.Update(CurrentNote);
				}
			} 
			catch (Exception e) 
			{
				ErrorLog (e.ToString());
				return false;
			}
			return true;
		}

		private void ErrorLog (string txt)
		{
			noteLabel.Text = txt;
			noteLabel.Attributes.Add ("style", "color:red");
		}
		
		
		private string ConstructNoteTypeLabel (Note note)
		{
			string noteTypeLabel = note.TypeName.Value.ToString();

			return noteTypeLabel;

		}

		private string GetFullNameByKey( string key)
		{
			if (key == null || key.CompareTo(string.Empty) == 0)
				return "Public";

			int nType = ObjectType.GetObjectType(key);
			switch (nType)
			{

				case (MaxBaseClass.userObjectType ):
				{
					return MaxData.GetUserDisplayNameByID(this.Page, userAccess, MaxData.GetUserIDByKey(this.Page, userAccess, key));
				}

				case (MaxBaseClass.groupObjectType ):
				{
					return MaxData.GetGroupDisplayNameByKey(groupAccess, key);
				}

				default :
				{
					return m_StrMgr.GetString(-1, "GEN_ABOOK_NOTE_INVALID_TYPE");
				}

			}


		}

		private string ClipNoteText (string text, int maxLinesNo)
		{
			int newLinePosition = 0;
			int lineNo=0;
			string newText;

			newText = text.TrimStart("\r\n\t ".ToCharArray());

			while (newLinePosition > -1)
			{
				newLinePosition = newText.IndexOf("\r\n",newLinePosition);

				if (newLinePosition > -1)
				{
					lineNo++;
					if (lineNo == maxLinesNo)
					{
						return newText.Substring (0, newLinePosition)+ "...";
					}
				}
				else
				{
					return newText;
				}
			}

			return newText;

		}

		private void PrepareCombos(Note note)
		{
		}

		private void FillNoteCombo(OptionList optList, DropDownList dropDownList, string textValue)
		{
			MaxData.BindOptionList(dropDownList, optList);
			ListItem li = dropDownList.Items.FindByValue(textValue);
			if (li != null) 
			{
				dropDownList.SelectedIndex = dropDownList.Items.IndexOf (li);			
			}
			else
			{
				if (textValue.Trim() != "") 
				{
					dropDownList.Items.Add (textValue);
					li = dropDownList.Items.FindByText (textValue);
					dropDownList.SelectedIndex = dropDownList.Items.IndexOf (li);
				}
			}
		}

		
		private void notesGrid_FilterChange(object sender, string filterID)
		{
			OnContentUpdate();
			RefreshContent();
		}

		private void notesGrid_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			RefreshContent();
		}
		#endregion

		#region Next/Prev buttons

		private void InitButtonManager()
		{
			ButtonManager  = new ArrowButtonManager(Session, PreviousNoteButton, NextNoteButton);
			ButtonManager.SetImagePath  (Request.ApplicationPath +"/images/" );
		}

		private void PreviousNoteButton_Click(object sender, ImageClickEventArgs e)
		{
			InitButtonManager ();
			
			SelectedKey = ButtonManager.GetPreviousKey(SelectedKey);

			TabDialog.Mode = MaxTabbedDialogMode.add;
			OnContentUpdate();
			RefreshContent ();
		
		}

		private void NextNoteButton_Click(object sender, ImageClickEventArgs e)
		{
			InitButtonManager ();

			SelectedKey = ButtonManager.GetNextKey(SelectedKey);

			TabDialog.Mode = MaxTabbedDialogMode.add;
			OnContentUpdate();
			RefreshContent ();
		}


		#endregion

	}
	// 	</document>
}
