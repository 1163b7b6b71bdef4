/*
 * Keeps an in-memory table of entry-key to AbKey pairs for one entry type, which the constructor
 * limits to the opportunity or CS-case type. Add stores pairs and rejects exact duplicates.
 * Lookups go in either direction: scans ignore case, and GetEntryKeysByAbKey filters the table's
 * default view.
 */
using System.Collections.Generic;
using System.Data;
namespace Valraria.Employee.Dialogs.EmailDialog {
public class EntryContactMgr {
    
    private int m_EntryType;
    private DataTable m_EntryContactTable;
    public int EntryType { get { return m_EntryType; } }
    public int EntryCount { get { return m_EntryContactTable.Rows.Count; } }
    public string[] EntryKeys {
        get {
            List<string> keys = new List<string>();
            foreach (DataRow row in m_EntryContactTable.Rows) {
                keys.Add(row["EntryKey"].ToString());
            }
            return keys.ToArray();
        }
    }
    
    public bool ForOpportunity { get { return (int)EntryContactType.EntryContactTypeOpp == m_EntryType; } }
    public bool ForCsCase { get { return (int)EntryContactType.EntryContactTypeCSCase == m_EntryType; } }
    public EntryContactMgr(int entryType) {
        m_EntryContactTable = new DataTable("Host2AbKey");
        m_EntryContactTable.Columns.Add("EntryKey", typeof(string));
        m_EntryContactTable.Columns.Add("AbKey", typeof(string));
        // The two-column key lets Add detect an existing pair with Rows.Find, while one entry key
        // may still pair with several AbKey values.
        m_EntryContactTable.PrimaryKey = new DataColumn[] {
            m_EntryContactTable.Columns[0],
            m_EntryContactTable.Columns[1]
        };
        if (entryType == (int)EntryContactType.EntryContactTypeOpp || entryType == (int)EntryContactType.EntryContactTypeCSCase) {
            m_EntryType = entryType;
            return;
        }
        // Any other type throws, so each instance is bound to one of the two accepted types.
        throw new System.Exception("Invalid entry type");
    }
    public DataRow Add(string entryKey, string abKey) {
        // Returns null rather than a row when the exact pair is already stored.
        if (m_EntryContactTable.Rows.Find(new object[] { entryKey, abKey }) != null) {
            return null;
        }
        DataRow row = m_EntryContactTable.NewRow();
        row["EntryKey"] = entryKey;
        row["AbKey"] = abKey;
        m_EntryContactTable.Rows.Add(row);
        return row;
    }
    public bool ContainsAbKey(string abKey) {
        foreach (DataRow row in m_EntryContactTable.Rows) {
            if (string.Compare(row["AbKey"].ToString(), abKey, true) == 0) {
                return true;
            }
        }
        return false;
    }
    public string[] GetEntryKeysByAbKey(string abKey) {
        List<string> keys = new List<string>();
        DataView view = m_EntryContactTable.DefaultView;
        // Quotes are doubled so a key like O'Neil stays inside the filter literal; the filter
        // remains set on the shared default view after the call.
        view.RowFilter = string.Format("AbKey='{0}'", abKey == null ? null : abKey.Replace("'", "''"));
        foreach (DataRowView rowView in view) {
            keys.Add(rowView["EntryKey"].ToString());
        }
        return keys.ToArray();
    }
    public string GetAbKeyByEntry(string entryKey) {
        foreach (DataRow row in m_EntryContactTable.Rows) {
            // Only the first matching row's AbKey is returned; null means no match.
            if (string.Compare(row["EntryKey"].ToString(), entryKey, true) == 0) {
                return row["AbKey"].ToString();
            }
        }
        return null;
    }
}
}
