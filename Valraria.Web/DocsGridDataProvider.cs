/*
 * Supplies a MaxGrid2 grid with the documents linked to ParentKey. OnInitAll reads those documents
 * when the current user may read them. It converts each one into a DataTable row whose visible
 * columns come in SORT/DATA pairs, one value for ordering and one for display. OnColumnData and
 * OnToolbarData set up the headings and three toolbar buttons only once. Deletion removes the
 * records the user may delete and reports which ones succeeded, and the page size is kept per user
 * through a session helper when one exists.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Resources;
using System.Web.UI;
using System.Data;
using System.Globalization;
using System.Drawing;
using Valraria.Data;
using Valraria.Administrator;
using Valraria.Web.UI.MaxGrid;

public class DocsGridDataProvider : MaxGrid2DataProvider
{
    #region members
    private StrResourceMgr m_StrResMgr
    {
        // Read from the session on every access, and null if no resource manager was stored there.
        get { return (StrResourceMgr)Page.Session["StringResourceManager"]; }
    }

    /// <summary>
    /// Null until OnToolbarData first runs. The null checks there keep repeated calls from adding
    /// duplicate buttons.
    /// </summary>
    private MaxGrid2ToolbarElement DownloadButton;
    private MaxGrid2ToolbarElement AddButton;
    private MaxGrid2ToolbarElement DeleteButton;

    /// <summary>
    /// Nine logical columns: the hidden key and type, then seven visible ones whose headings
    /// OnColumnData fills in. The widths line up by index, with 0 for the hidden two.
    /// </summary>
    private string[] columnNames = { "Key", "Type", "", "", "", "", "", "", "" };
    private int[] columnWidths = { 0, 0, 50, 50, 50, 50, 150, 100, 100 };

    public string ParentKey;
    #endregion

    #region Constructor
    public DocsGridDataProvider(AddressBookMaster master, string logString, User curUser)
        : base(master, logString, curUser)
    {
    }
    #endregion

    #region OnInitAll
    public override DataTable OnInitAll()
    {
        DataTable dt = new DataTable();
        if (CurrentUser.Rights.DocumentRead.Value)
        {
            DocumentAccess storeAccess = Master.CreateDocumentAccess(LoginString);

            string condition = Valraria.Employee.Search.KEY(ParentKey);
            DocumentList documents = storeAccess.ReadList(condition);
            dt = ConvertData(documents);
        }
        else
        {
            // Without the read right, the grid gets an empty table with no columns, plus an error
            // message.
            SetError(m_StrResMgr.GetString(-1, "MSG_DOCS_READ_RIGHT"));
        }
        return dt;
    }

    private DataTable ConvertData(DocumentList documents)
    {
        DataTable dtable = new DataTable("GridData");
        // Access objects are created once per load and shared across every row conversion.
        GroupAccess groupAccess = Master.CreateGroupAccess(LoginString);
        UserAccess userAccess = Master.CreateUserAccess(LoginString);
        dtable.Columns.AddRange(DocsGridColumns());
        foreach (Document doc in documents)
        {
            ConvertRow(dtable, doc, userAccess, groupAccess);
        }
        return dtable;
    }

    private void ConvertRow(DataTable dataTable, Document doc, UserAccess userAccess, GroupAccess groupAccess)
    {
        DataRow row = dataTable.NewRow();

        // Cells follow DocsGridColumns: 0 is KEY and 1 is TYPE, then SORT/DATA pairs sit at 2-3,
        // 4-5 and so on up to 14-15. The sortable date-time fills both 2 and 4, so the Date and
        // Time columns sort by the full timestamp while showing only the date in 3 and the time in
        // 5.
        row[0] = doc.Key;
        row[1] = "document";
        //Format sortable date
        row[2] = row[4] = Valraria.Employee.MaxData.ParseMxDateToSortDateTime(doc.DateTime);
        //Format display date
        row[3] = DateTime.Parse(doc.DateTime.DateValue, CultureInfo.InvariantCulture).ToShortDateString();

        // DateTime.Parse reads the stored strings with the invariant culture, and the output uses
        // the current culture. A value that does not parse throws, and nothing here catches it.
        string time = DateTime.Parse(doc.DateTime.TimeValue, CultureInfo.InvariantCulture).ToShortTimeString();
        row[5] = time;
        row[6] = row[7] = doc.Category.Value;

        string extension = doc.TypeName.ToString();
        // An e-mail type gets a localized label. Any other type is uppercased with leading dots
        // removed, so ".pdf" becomes "PDF".
        if (extension.CompareTo("Email Message") == 0)
            extension = m_StrResMgr.GetString(-1, "GEN_AB_DOC_COL_EXTENSION_EMAIL_VALUE");
        else
            extension = extension.ToUpper().TrimStart(".".ToCharArray());

        row[8] = row[9] = extension;

        // The description fills the column headed by the GEN_AB_DOC_COL_NAME resource.
        row[10] = row[11] = doc.Description.Value;

        row[12] = row[13] = Valraria.Employee.MaxData.GetUserDisplayNameByKey(Page.Page, userAccess, doc.Creator.Value);


        string ownerDisplayName = GetFullNameByKey(doc.Owner.Value, userAccess, groupAccess);
        // GetFullNameByKey returns "Public" for an empty owner. So for users without the
        // public-entries right, both public and ownerless documents show a blank owner.
        if (!CurrentUser.Rights.AllowPublicEntries.Value && ownerDisplayName.ToUpper().Equals("PUBLIC"))
        {
            row[14] = row[15] = "";
        }
        else
        {
            row[14] = row[15] = ownerDisplayName;
        }
        dataTable.Rows.Add(row);

    }
    #endregion

    #region Helpers
    private string GetFullNameByKey(string key, Valraria.Data.UserAccess userAccess, Valraria.Data.GroupAccess groupAccess)
    {
        if (key == null || key.CompareTo(string.Empty) == 0)
        {
            return "Public";
        }

        // The owner key's type code decides how the name is resolved. Any type other than user or
        // group shows the invalid-type resource text.
        switch (Valraria.Employee.ObjectType.GetObjectType(key))
        {
            case Valraria.Employee.ObjectType.User:
                {
                    return Valraria.Employee.MaxData.GetUserDisplayNameByID(Page.Page, userAccess,
                        Valraria.Employee.MaxData.GetUserIDByKey(Page.Page, userAccess, key));
                }

            case Valraria.Employee.ObjectType.Group:
                {
                    return Valraria.Employee.MaxData.GetGroupDisplayNameByKey(Page,
                        groupAccess,
                        key);
                }

            default:
                {
                    return m_StrResMgr.GetString(-1, "GEN_ABOOK_NOTE_INVALID_TYPE");
                }
        }

    }

    private DataColumn[] DocsGridColumns()
    {
        // Every column takes two cells except the key and the type, which take one each: 9 × 2 − 2
        // = 16. They are named KEY, TYPE, then SORT0001/DATA0001 through SORT0007/DATA0007.
        DataColumn[] columns = new DataColumn[columnNames.Length * 2 - 2];
        columns[0] = new DataColumn("KEY");
        columns[1] = new DataColumn("TYPE");
        int j = 2;
        for (int i = 2; i < columnNames.Length; i++)
        {
            columns[j++] = new DataColumn("SORT" + (i - 1).ToString("D4"));
            columns[j++] = new DataColumn("DATA" + (i - 1).ToString("D4"));
        }
        return columns;
    }
    #endregion

    #region OnColumnData and OnToolbarData
    public override void OnColumnData()
    {
        // Runs only while the column set is empty, so headings are looked up and columns added
        // once. Indexes 0 and 1 are skipped and stay hidden.
        if (ColumnSet.IsEmpty())
        {
            columnNames[2] = m_StrResMgr.GetString(-1, "GEN_AB_DOC_COL_DATE");
            columnNames[3] = m_StrResMgr.GetString(-1, "GEN_AB_DOC_COL_TIME");
            columnNames[4] = m_StrResMgr.GetString(-1, "GEN_AB_DOC_COL_CATEGORY");
            columnNames[5] = m_StrResMgr.GetString(-1, "GEN_AB_DOC_COL_EXTENSION");
            columnNames[6] = m_StrResMgr.GetString(-1, "GEN_AB_DOC_COL_NAME");
            columnNames[7] = m_StrResMgr.GetString(-1, "GEN_AB_DOC_COL_CREATOR");
            columnNames[8] = m_StrResMgr.GetString(-1, "GEN_AB_DOC_COL_OWNER");

            for (int i = 2; i < columnNames.Length; i++) //first columns are not visible
                ColumnSet.AddColumn(new MaxGrid2Column(columnNames[i], columnWidths[i]));
        }
    }

    public override void OnToolbarData()
    {
        if (DownloadButton == null)
        {
            DownloadButton = new MaxGrid2ToolbarElement("DownloadBtn", m_StrResMgr.GetString(-1, "GEN_DIALOG_DOWNLOAD"), "button", Page.ResolveUrl(@"~\images\AllGrids\btnDownload.png"), Page.ResolveUrl(@"~\images\AllGrids\btnDownload_disable.png"));
            DownloadButton.ShowLabel = true;
            Toolbar.AddElement(DownloadButton);
        }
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
    }
    #endregion OnColumnData

    #region OnDeleteRecords
    public override void OnDeleteRecords(ArrayList KeysToDelete)
    {
        DocumentAccess docAccess = Master.CreateDocumentAccess(LoginString);
        GroupAccess groupAccess = Master.CreateGroupAccess(LoginString);
        // Cleared first, so the list holds only the keys removed by this call.
        RecordsToRemove.Clear();
        foreach (string recKey in KeysToDelete)
        {
            try
            {
                // The right is checked per key. Without it nothing is deleted and the list stays
                // empty.
                if (CurrentUser.Rights.DocumentDelete.Value)
                {
                    // A failed delete is swallowed and its key is left out of RecordsToRemove, so
                    // the remaining keys are still processed.
                    docAccess.Delete(recKey);
                    RecordsToRemove.Add(recKey);
                }
            }
            catch
            {
            }
        }
    }
    #endregion

    #region Report
    protected override void OnReportExtraDataInXml(
        bool doShowTotals,
        ArrayList Keys)
    {
        ColumnReportHelper helper =
            new ColumnReportHelper(Page.Page, Master, LoginString, ParentKey);

        // The report XML comes from a ColumnReportHelper built for ParentKey.
        SetResultXml(helper.GetTombstoneXml()); 
    }
    #endregion

    #region Page Size
    public override int OnGetDefaultPageSize()
    {
        // When a helper is in the session, the grid's default page size is stored per user under
        // the name "docsGrid". Otherwise the base class behavior applies.
        MaxGridPageSizeHelper helper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        if (helper != null)
        {
            return helper.GetDefaultPageSize("docsGrid");
        }
        return base.OnGetDefaultPageSize();
    }

    public override void OnPageSizeChange(int newPageSize)
    {
        MaxGridPageSizeHelper helper = (MaxGridPageSizeHelper)Session["__MaxGridSizeHelper"];
        if (helper != null)
        {
            helper.SetDefaultPageSize(
                Master,
                LoginString,
                CurrentUser.UserId.Value,
                "docsGrid",
                newPageSize);
        }
        else
        {
            base.OnPageSizeChange(newPageSize);
        }
    }
    #endregion
}
