/*
 * Supplies the notes grid for one parent record. It builds a search from the parent key, the
 * toolbar type filter and the show-all checkbox, reads the matching notes when the user has the
 * read right, and flattens each note into a DataTable whose visible columns come in sort/display
 * pairs. OnToolbarData creates the toolbar elements once and must run before OnInitAll, because
 * the search reads ShowAllCheckbox and TypeFilter. The remaining callbacks supply column headers,
 * bold rows for important notes, deletion with per-note access checks, full note text on demand,
 * report XML and a page size kept in session.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Administrator;
using Valraria.Web.UI.MaxGrid;
using Valraria.Portal.Shared;
using System.Globalization;

public class NoteGridDataProvider : MaxGrid2DataProvider 
{
	private const string FILTER_VALUE_ALL = "";
	public String ParentKey;
	public String SearchString;
	private StrResourceMgr m_StrResMgr;
		public MaxGrid2ToolbarElement TypeFilter;
		public MaxGrid2ToolbarCheckboxElement ShowAllCheckbox;
	private MaxGrid2ToolbarElement AddButton;
	private MaxGrid2ToolbarElement DeleteButton;

	/// <summary>
	/// Indices 0 and 1 are the hidden key and type; 2 to 8 get localized headers in OnColumnData,
	/// and the array length fixes the DataTable layout built by NoteGridColumns.
	/// </summary>
	private string[] columnNames = new string[] { "Key", "Type", "", "", "", "", "", "", "" };
	private int[] columnWidths = new int[] { 0, 0, 20, 50, 50, 50, 200, 100, 100 };

    /// <summary>
    /// Number of keys in the last OnDeleteRecords call that were refused or failed.
    /// </summary>
    private int UndeletedCount;

	public NoteGridDataProvider(AddressBookMaster master, String logString, User curUser, StrResourceMgr resMgr) :
		base(master, logString, curUser)
	{
		m_StrResMgr = resMgr;
	}

	/// <summary>
	/// The parent-key match becomes a LIKE when show-all is checked and an exact key otherwise, and
	/// a chosen note type is ANDed on. ShowAllCheckbox is dereferenced, so it must already exist.
	/// </summary>
	void ConstructSearchString()
	{
		if (ShowAllCheckbox.Checked)
		{
			SearchString = Search.LIKE("Key", ParentKey);
		}
		else
		{
			SearchString = Search.KEY(ParentKey);
		}

		if (TypeFilter != null && TypeFilter.Value != FILTER_VALUE_ALL)
		{
			// A blank Note is created only to get the storage field name of its Type.
			Note note = new Note();
			SearchString = Search.AND(Search.EQ(note.Type.FieldName, TypeFilter.Value), SearchString);
		}	
	}

	public override DataTable OnInitAll()
	{
		NoteAccess noteAccess = Master.CreateNoteAccess(LoginString);
		Valraria.Data.UserAccess userAccess = Master.CreateUserAccess(LoginString);

		ConstructSearchString();
		// Without the read right, or after a swallowed read exception, the list stays null, so
		// ConvertData returns a table with no columns or rows.
		NoteList noteList = null;

		try
		{
			if (CurrentUser.Rights.NoteRead.Value)
			{
				noteList = noteAccess.ReadList(SearchString);
			}
			else
			{
				SetError(m_StrResMgr.GetString(-1, "MSG_NOTE_READ_RIGHT"));
			}
		}
		catch (MxMaAccessReadException)
		{
		}

		return ConvertData(noteList, userAccess);
	}

	public override void OnColumnData()
	{
		// Headers are filled and added only while the column set is empty, so repeated calls add
		// no duplicates; the hidden key and type columns are never added.
		if (ColumnSet.IsEmpty())
		{
			columnNames[2] = "!";
			columnNames[3] = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_DATE");
			columnNames[4] = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_TIME");
			columnNames[5] = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_TYPE");
			columnNames[6] = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_TEXT");
			columnNames[7] = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_CREATOR");
			columnNames[8] = m_StrResMgr.GetString(-1, "GEN_AB_NOTE_COL_FULL_ACCESS");

			// The first visible column is the important-note icon column with a "!" header and its
			// own flags; the others use default settings.
			ColumnSet.AddColumn(new MaxGrid2Column(columnNames[2], columnWidths[2], false, false, true));
			for(int i=3; i<columnNames.Length; i++)
			{
				MaxGrid2Column column = new MaxGrid2Column(columnNames[i], columnWidths[i]);
				ColumnSet.AddColumn(column);
			}
		}
	}
	private DataColumn[] NoteGridColumns()
	{
		Hashtable htColHeaders = new Hashtable();
		// Two fixed columns plus a SORT/DATA pair for each of the seven visible columns gives
		// 9*2-2 = 16. With padding D4, i = 2 yields SORT0001 and DATA0001 at indices 2 and 3, up
		// to SORT0007/DATA0007 at 14 and 15; ConvertRow writes to these indices.
		DataColumn[] columns = new DataColumn[columnNames.Length * 2 - 2];
		columns[0] = new DataColumn("KEY");
		columns[1] = new DataColumn("TYPE");
		int j = 2;
		string padding = "D4";
		for (int i = 2; i < columnNames.Length; i++)
		{
			columns[j++] = new DataColumn("SORT" + (i - 1).ToString(padding));
			columns[j++] = new DataColumn("DATA" + (i - 1).ToString(padding));
		}
		return columns;
	}

	private DataTable ConvertData(NoteList noteList, Valraria.Data.UserAccess userAccess)
	{
		DataTable dataTable = new DataTable("GridData");

		if (noteList != null)
		{
			dataTable.Columns.AddRange(NoteGridColumns());

			foreach (Note note in noteList)
			{
				ConvertRow(dataTable, note, userAccess);
			}
		}
		ColorRows(dataTable, new MaxGrid2DataProvider.painterDelegate(rowPainter));
		return dataTable;
	}
	/// <summary>
	/// Returns "bold$" for rows whose SORT0001 cell holds "1", meaning an important note, and an
	/// empty style otherwise.
	/// </summary>
	private string rowPainter(DataRow row)
	{
		string color = "";
		if (row[2].ToString().CompareTo("1") == 0)
		{
			color = "bold$";
		}
		return color;
	}
	private void ConvertRow(DataTable dataTable, Note note, Valraria.Data.UserAccess userAccess)
	{
		DataRow dataRow = dataTable.NewRow();
		dataRow[0] = note.Key;
		dataRow[1] = note.Type.Value;
		// The important flag is stored as "1"/"0" so its sort column orders it and rowPainter can
		// test it.
		dataRow[2] = note.Important.Value ? "1" : "0";
		dataRow[3] = note.Important.Value ? "<img border=\"0\" src=\"../../Images/AbGrid/Ico_ImportantNote.gif\" />" : "";
		// The date and time columns share the same full sortable date-time, so sorting either
		// orders by both; the display cells show the parts separately.
		dataRow[4] = dataRow[6] = MaxData.ParseMxDateToSortDateTime(note.DateTime);
		// The stored date text is parsed culture-independently and shown in the current culture's
		// short date format.
		dataRow[5] = DateTime.Parse(note.DateTime.DateValue, CultureInfo.InvariantCulture).ToShortDateString();

		string time = "";
		// A missing or unparsable time leaves the time cell empty and the row is still added.
		try
		{
			time = DateTime.Parse(note.DateTime.TimeValue, CultureInfo.InvariantCulture).ToShortTimeString();
		}
		catch (Exception)
		{
			time = "";
		}
		dataRow[7] = time;
		dataRow[8] = dataRow[9] = ConstructNoteTypeLabel(note);
		// Only the first two lines of text are shown; OnRowExtraData serves the full text.
		dataRow[10] = dataRow[11] = ClipNoteText(note.Text.Value, 2);

		dataRow[12] = dataRow[13] = MaxData.GetUserDisplayNameByKey(this.Page, userAccess, note.Creator.Value);

		string owner = "";
		// The owner cell is filled only when the user may see public entries or the note type is
		// 0, 2 or 3; a note with no owner shows as Public.
		if (CurrentUser.Rights.AllowPublicEntries.Value || note.Type.Value == 0 || 2 == note.Type.Value || 3 == note.Type.Value)
		{
			if (note.Owner.Value.Length == 0)
			{
				owner = "Public";
			}
			else
			{
				owner = MaxData.GetUserDisplayNameByKey(this.Page, userAccess, note.Owner.Value);
			}
		}
		dataRow[14] = dataRow[15] = owner;
		dataTable.Rows.Add(dataRow);
	}

	private string ConstructNoteTypeLabel(Note note)
	{
		string resourceId = note.TypeName.Value;

		// The resource key is built from the upper-cased type name, with " CALLS" folded to "CALL"
		// and spaces and hyphens turned into underscores, so "Phone Calls" becomes
		// GEN_NOTETYPE_PHONECALL.
		resourceId = m_StrResMgr.GetString(-1, "GEN_NOTETYPE_" + resourceId.ToUpper().Replace(" CALLS", "CALL").Replace(' ', '_').Replace('-', '_'));

		// For type 0 with a non-blank category, the label becomes the category, a line break, and
		// then the localized type in parentheses.
		if (note.Type.Value == 0 && note.Category.Value.ToString().Trim().CompareTo("") != 0)
		{
			resourceId = note.Category.Value.ToString() + "\n" + "(" + resourceId + ")";
		}
		return resourceId;
	}

	/// <summary>
	/// Leading whitespace and line breaks are dropped, then CRLF pairs are counted. At the
	/// maxLinesNo-th pair, the text before it is returned with "..." unless only whitespace
	/// follows. With maxLinesNo 2, "a\r\nb\r\nc" gives "a\r\nb...". Text with fewer pairs is
	/// returned with trailing whitespace trimmed, and a lone LF does not count as a break.
	/// </summary>
	private string ClipNoteText(string text, int maxLinesNo)
	{
		int pos = 0;
		int pos2 = 0;

		string textTrimmedInStart = text.TrimStart("\r\n\t ".ToCharArray());

		while (pos > -1)
		{
			pos = textTrimmedInStart.IndexOf("\r\n", pos);
			if (pos > -1)
			{
				pos2++;
				if (pos2 == maxLinesNo)
				{
					if (textTrimmedInStart.Substring(0, pos).TrimEnd(null) == textTrimmedInStart.TrimEnd(null))
					{
						return textTrimmedInStart.TrimEnd(null);
					}
					else
					{
						return textTrimmedInStart.Substring(0, pos) + "...";
					}
				}
				// Steps past the found CR so the same break is not found again.
				pos += 1;
			}
			else
			{
				return textTrimmedInStart.TrimEnd(null);
			}
		}
		return textTrimmedInStart;
	}

	public override void OnDeleteRecords(ArrayList KeysToDelete)
	{
		NoteAccess noteAccess = Master.CreateNoteAccess(LoginString);
        GroupAccess groupAccess = Master.CreateGroupAccess(LoginString);
        // Reset on every call so the count reflects only this batch.
        UndeletedCount = 0;

        // RecordsToRemove ends up holding only the keys that were actually deleted.
        this.RecordsToRemove.Clear();

		foreach (string noteKey in KeysToDelete)
		{
			try
			{
				// A note is deleted when the user has full access to it or the right to modify and
				// delete other users' notes. Refused keys and any exception, including one thrown
				// by Delete, add to UndeletedCount.
				if (HasFullAccess(noteAccess, groupAccess, noteKey) || this.CurrentUser.Rights.AllowModifyDeleteOtherUsersNotes.Value)
				{
					noteAccess.Delete(noteKey);
					this.RecordsToRemove.Add(noteKey);				   			
				}
                else
                {
                    UndeletedCount++;
                }
				
			}
            catch
            {
                UndeletedCount++;
            }

        }
	}
	/// <summary>
	/// Finds the owner of the note with the specified key. If the note is not found,
	/// this method returns false; if it has no owner, it returns true. Otherwise the
	/// current user must be the owner or a member of the owner group for this
	/// method to return true. 
	/// </summary>
	/// <param name="noteAccess">An instance of the NoteAccess class.</param>
	/// <param name="groupAccess">An instance of the GroupAccess class.</param>
	/// <param name="noteKey">The key of the note to check.</param>
	/// <returns>True if the user has full access to the note.</returns>
	private bool HasFullAccess(NoteAccess noteAccess, GroupAccess groupAccess, string noteKey)
	{
		bool hasFullAccess = false;
		NoteList noteList = noteAccess.ReadList(Search.KEY(noteKey), 1);
		if (noteList.Count > 0)
		{
			Note note = noteList[0];
		
			String noteOwner = note.Owner.Value;
			if (noteOwner == string.Empty)
			{
				return true;
			}
		
			// An owner key of type 5 is compared with the current user's key, and one of type 6 is
			// resolved as a group and checked for membership; any other type leaves access false.
			int ownerType = ObjectType.GetObjectType(noteOwner);
			if (ownerType == 5)
			{
				hasFullAccess = (noteOwner == CurrentUser.Key);
			}
			else if (ownerType == 6)
			{
				Group group = groupAccess.GetGroup(noteOwner);
				hasFullAccess = groupAccess.IsMemberOf(group.Key, CurrentUser.Key);
			}
		}

		return hasFullAccess;
	}

    public override void OnToolbarChange(string Id, string Value)
	{
		if (Id == TypeFilter.ID)
		{
		}
	}

	public override void OnToolbarData()
	{
		// Each toolbar element is created and added only once, guarded by its null field, so
		// repeated calls do not duplicate it.
		if (AddButton == null)
		{
			AddButton = new MaxGrid2ToolbarElement("AddBtn", m_StrResMgr.GetString(-1, "GEN_DIALOG_ADD"), "button", Page.ResolveUrl(@"~\images\AllGrids\btnAdd.png"), "");
			AddButton.ShowLabel = true;
			Toolbar.AddElement(AddButton);
		}
		if (DeleteButton == null)
		{
			DeleteButton = new MaxGrid2ToolbarElement("DeleteBtn", m_StrResMgr.GetString(-1, "GEN_DIALOG_DEL"), "button", Page.ResolveUrl(@"~\images\AllGrids\btnDelete.png"), Page.ResolveUrl(@"~\images\AllGrids\Ico_Delete_disable.png"));
			DeleteButton.ShowLabel = true;
			Toolbar.AddElement(DeleteButton);
		}

		if (TypeFilter == null)
		{
			// The sorted user list is restored from session and written back, so later
			// OptionAccess instances reuse it.
			OptionAccess optionAccess = Master.CreateOptionAccess(LoginString);
            //set up the cache for optionAccess	
            optionAccess.SetSortedUserList(Session["__optionAccessUserCache"]);
            //and keep a copy of it for next time
            Session["__optionAccessUserCache"] = optionAccess.GetSortedUserList();

			// Reads the selectable values of the note Type field, appends an extra Other entry,
			// replaces each display text with its localized resource, sorts with OptionsComparer
			// and refills the list in that order.
			OptionList optionList = optionAccess.ReadList(new Note(ParentKey).Type);
			optionList.Add(new Option(-1, "Other", "7777776"));
			ArrayList options = new ArrayList(optionList.Count);
			foreach (Option option in optionList)
			{
				String resourceId = "GEN_NOTETYPE_" + option.DisplayValue.ToUpper().Replace(' ', '_').Replace('-', '_');
				String resourceValue = m_StrResMgr.GetString(-1, resourceId);
				options.Add(new Option(option.OptionListId, resourceValue, option.FieldValue, option.AlternateSortValue, option.Inactive));	
			}

			options.Sort(new Valraria.Employee.Comparers.OptionsComparer());
			optionList.Clear();
			foreach (Option option in options)
			{
				optionList.Add(option);
			}

			TypeFilter = new MaxGrid2ToolbarElement("TypeFilter", m_StrResMgr.GetString(-1, "FLD_NOTE_FILTER") + " ", "Select");
			// The first item selects all types. Its value, FILTER_VALUE_ALL, makes
			// ConstructSearchString skip the type condition, and it is also the initial selection.
			TypeFilter.AddItem(FILTER_VALUE_ALL, m_StrResMgr.GetString(-1, "GEN_ABOOK_ALL_TYPES"));
			foreach (Option option in optionList)
			{
				TypeFilter.AddItem(option.FieldValue, option.DisplayValue);
			}
			TypeFilter.Value = FILTER_VALUE_ALL;
			Toolbar.AddElement(TypeFilter);
		}

		if (ShowAllCheckbox == null)
		{
			ShowAllCheckbox = new MaxGrid2ToolbarCheckboxElement("ShowAll", m_StrResMgr.GetString(-1, "FLD_NOTE_SHOW_ALL"));
			// The checkbox object always exists because ConstructSearchString reads it, but it is
			// shown only when the parent key's object type is not 2, 3 or 4. In that case its
			// state is restored from session, and a missing or unparsable value means unchecked.
			if (Valraria.Employee.ObjectType.GetObjectType(ParentKey) != 3
				&& Valraria.Employee.ObjectType.GetObjectType(ParentKey) != 2
				&& 4 != Valraria.Employee.ObjectType.GetObjectType(ParentKey))
			{
				bool checkboxValue;
				try
				{
					checkboxValue = Boolean.Parse(Session["showAllNoteFilterValue"].ToString());
				}
				catch (Exception)
				{
					checkboxValue = false;
				}
				ShowAllCheckbox.Enabled = true;
				ShowAllCheckbox.Checked = checkboxValue;
				Toolbar.AddElement(ShowAllCheckbox);
			}
		}
	}

	private string escapeQuotes(string text)
	{
		return text;
	}

	public override void OnRowExtraData(string CodeId, String RowKey)
	{
        if (CodeId.ToUpper().StartsWith("GETNOTETEXT_"))
        {
            try
            {               
                // The note key is taken from the code id after the GetNoteText_ prefix and
                // replaces the RowKey argument.
                RowKey = CodeId.Replace("GetNoteText_", "");
                ValrariaDataAccess mdb = new ValrariaDataAccess(this.Page);
                NoteList notes = mdb.NoteAccess.ReadList(Search.KEY(RowKey));
                // When no note matches, nothing is sent; any exception sends an empty ExtraData
                // reply.
                if (notes.Count > 0)
                {
                    Note note = notes[0];
                    string text = note.Text.Value;
					this.SendDataToClientAndMakeSureItIsExpected("ExtraData", escapeQuotes(text));
                }
            }
            catch
            {
				this.SendDataToClientAndMakeSureItIsExpected("ExtraData", "");
            }
        }
	}

	#region reports
	protected override void OnReportExtraDataInXml(bool doShowTotals, ArrayList Keys)
	{
		// The report data is the tombstone XML built for the parent record.
		ColumnReportHelper helper = new ColumnReportHelper(Page.Page, Master, LoginString, ParentKey);
		this.SetResultXml(helper.GetTombstoneXml());
	}
	#endregion reports

    #region PageSize
    public override int OnGetDefaultPageSize()
    {
        // When a page-size helper is in session, it holds the size under the notesGrid key;
        // otherwise the base default applies.
        MaxGridPageSizeHelper ogs = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        if (ogs != null)
        {
            return ogs.GetDefaultPageSize("notesGrid");
        }
        return base.OnGetDefaultPageSize();
    }

    public override void OnPageSizeChange(int newPageSize)
    {
        // With the session helper, the new size is stored for the current user; the base handler
        // runs only when no helper exists.
        MaxGridPageSizeHelper ogs = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        if (ogs != null)
        {
            ogs.SetDefaultPageSize(Master, LoginString, CurrentUser.UserId.Value, "notesGrid", newPageSize);
        }
        else
        {
            base.OnPageSizeChange(newPageSize);
        }
    }
    #endregion
}
