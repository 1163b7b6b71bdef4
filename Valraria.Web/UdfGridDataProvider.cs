/*
 * Feeds a MaxGrid2 grid with the user-defined field definitions stored in session for ParentKey,
 * showing field name, value and type. OnColumnData adds the three visible localized column
 * headings once, and OnInitAll builds a DataTable whose hidden KEY and TYPE columns are followed
 * by a SORT/DATA pair per visible column. Rows come from the session list in UDFComparer order,
 * skipping definitions without a Field or with a hidden type id. ParentKey must be set before
 * OnInitAll or the report call, since it selects the session entry.
 */
using System;
using System.Web;
using System.Data;
using System.Collections;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Valraria.Data;
using Valraria.DBConnect;
using Valraria.UdfDBConnect;
using Valraria.Employee;
using Valraria.Web.UI;
using Valraria.Web.UI.MaxGrid;

using Valraria.Employee.Comparers;
using Valraria.Employee.Dialogs.UDF;
using Valraria.Administrator;

public class UdfGridDataProvider : Valraria.Web.UI.MaxGrid.MaxGrid2DataProvider
{
    /// <summary>
    /// Used to derive the session id of the definition list and passed to the report helper.
    /// </summary>
    public string ParentKey;
    private StrResourceMgr m_StrResMgr;

    string TypeTable;
    string TypeDate;
    string TypeNumeric;
    string TypeAlphaNumeric;

    /// <summary>
    /// Entries 0 and 1 never become grid columns; the three blank entries get localized headings in
    /// OnColumnData.
    /// </summary>
    string[] columnNames = new string[] { 
        "Key",
        "Type",
        "",
        "",
        "" 
    };
    /// <summary>
    /// Parallel to columnNames; only indexes 2 to 4 are used for visible columns.
    /// </summary>
    int[] columnWidths = new int[] {
         0, 0, 300, 300, 300
    };

    /// <summary>
    /// Type labels are resolved once here and reused by UdfType for every row.
    /// </summary>
    public UdfGridDataProvider(AddressBookMaster addressBookMaster, string loginString, Valraria.Data.User currentUser, StrResourceMgr StrResMgr) : base(addressBookMaster, loginString, currentUser)
    {   
        m_StrResMgr = StrResMgr;
        TypeTable = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_TABLE");
        TypeDate = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_DATE");
        TypeNumeric = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_NUMERIC");
        TypeAlphaNumeric = m_StrResMgr.GetString(-1, "GEN_UDFTYPE_ALPH");
    }
    
    public override void OnColumnData()
    {
        // The empty check keeps repeated calls from adding the columns twice.
        if (ColumnSet.IsEmpty()) {
            columnNames[2] = m_StrResMgr.GetString(-1, "GEN_UDF_COLHEAD_FIELD");
            columnNames[3] = m_StrResMgr.GetString(-1, "GEN_UDF_COLHEAD_VALUE");
            columnNames[4] = m_StrResMgr.GetString(-1, "GEN_UDF_COLHEAD_TYPE");
            for (int i = 2; i < columnNames.Length; i++)
            {
                MaxGrid2Column column = new MaxGrid2Column(columnNames[i], columnWidths[i]);

                ColumnSet.AddColumn(column);


            }
        }
    }
    
    private DataColumn[] GridColumns()
    {
        // With five names this gives 8 columns: KEY, TYPE, then SORT0001/DATA0001 to
        // SORT0003/DATA0003, since i - 1 runs 1 to 3 and D4 pads to four digits.
        DataColumn[] columns = new DataColumn[2 * columnNames.Length - 2];

        columns[0] = new DataColumn("KEY");
        columns[1] = new DataColumn("TYPE");

        int colIndex = 2;
        for (int i = 2; i < columnNames.Length; i++)
        {
            columns[colIndex++] = new DataColumn("SORT" + (i - 1).ToString("D4"));
            columns[colIndex++] = new DataColumn("DATA" + (i - 1).ToString("D4"));
        }

        return columns;
    }

    protected override void OnReportExtraDataInXml(bool doShowTotals, ArrayList Keys)
    {
        ColumnReportHelper colRepHelper = new ColumnReportHelper(Page.Page, Master, LoginString, ParentKey);
        SetResultXml(colRepHelper.GetTombstoneXml());
    }

    public override DataTable OnInitAll()
    {
        DataTable dt = new DataTable();
        dt.Columns.AddRange(GridColumns());

        string udfSessionID = Valraria.Employee.Dialogs.UDF.UDFSessionID.DefineUDFSessionID(ParentKey);
        UdfDefinitionList udlist = null;
        // Without a session list the table is returned with its columns but no rows.
        if (this.Session[udfSessionID] == null)
            return  dt;

        udlist = SortUdfsByName((UdfDefinitionList)this.Session[udfSessionID]);

        foreach (UdfDefinition def in udlist)
        {
            if (def.Field != null && CanShowThisUDF(def)) {  // check if the UDF object has a related field, required by the UDF object.                                                  
                string name = def.FieldName;
                // A folder prefixes the name with a backslash, so folder Sales and field Region
                // show as Sales\Region.
                if (def.Folder != "")
                    name = def.Folder +"\\"+name;   
                DataRow row;
                row = dt.NewRow();
                row[0] = def.Key;
                row[1] = def.UserClass;

                // The field column sorts by AlternateSortValue while showing the name; the value
                // and type columns sort by their displayed text.
                row[2] = def.AlternateSortValue;
                row[3] = name;
                row[4] = row[5] = def.Field.ToFriendlyString();
                row[6] = row[7] = UdfType(def);

                dt.Rows.Add(row);
            }
        }

        return dt;
    }

    private bool CanShowThisUDF(UdfDefinition def) {
        return CanShowThisUDF(def.TypeId);

    }

    /// <summary>
    /// Type ids above 59999 and the six listed ids are hidden: 60000 and 58850 are hidden, 59999 is
    /// shown.
    /// </summary>
    private bool CanShowThisUDF(int iTypeId) {
        bool canShow = true;
        if (iTypeId > 59999 || iTypeId == 58850 || iTypeId == 58851 || iTypeId == 58852 || iTypeId == 58853 || iTypeId == 59900 || iTypeId == 59950) {
            canShow = false;
        }
        return canShow;

    }

    /// <summary>
    /// DataType 0, 1 and 2 map to table, date and numeric; any other value, negative ones included,
    /// shows as alphanumeric.
    /// </summary>
    private string UdfType(UdfDefinition udf)
    {
        switch (udf.DataType)
        {
            case 0: return TypeTable;
            case 1: return TypeDate;
            case 2: return TypeNumeric;
            default: return TypeAlphaNumeric;
        }
    }

    /// <summary>
    /// Sorts a copy of the items with UDFComparer and rebuilds a new list, so the list held in
    /// session keeps its order.
    /// </summary>
    private UdfDefinitionList SortUdfsByName(UdfDefinitionList list)
    {
        UdfDefinitionList result = new UdfDefinitionList();
        ArrayList items = new ArrayList(list);
        items.Sort(new UDFComparer());
        
        for (int i = 0; i < items.Count; i++)
        {
            result.Add((UdfDefinition)items[i]);
        }

        return result;
    }
}
