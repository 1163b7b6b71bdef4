/*
 * Feeds a MaxGrid2 grid that lists the members given access, with their name and permission, and
 * tracks permission edits made on the client. OnInitAll builds the member table once from the
 * pipe-separated full-access and read-access key lists, caches it in m_MemberTable and hands out
 * copies afterwards. ReInit drops the cache so that the next OnInitAll rebuilds it. AddMember,
 * RemoveMember, OnClientCommand and OnRowExtraData all work on that cached table, so OnInitAll
 * must have run first. Outside global edit a Public row is always built, and
 * AdjustPublicMemberPermission lowers its right when other members receive rights.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using Valraria.Employee;
using Valraria.Employee.Dialogs;

using Valraria.Data;
using Valraria.Administrator;
using System.Xml;
using Valraria.Web.UI.MaxGrid;

public class SelectedMembersGridDataProvider : MaxGrid2DataProvider
{
    /// <summary>
    /// Stored in the table as its integer value: NoAccess 0, ReadAccess 1, FullAccess 2;
    /// OnClientCommand and OnRowExtraData exchange these numbers with the client.
    /// </summary>
    public enum Permission
    {
        NoAccess,
        ReadAccess,
        FullAccess
    }

    /// <summary>
    /// MaxGrid2Columns replaces entries 2 and 3 with localized headers; only the widths from index
    /// 2 on are used.
    /// </summary>
    private string[] m_Columns = { "Key", "Type", "Name", "Permission" };
    private int[] m_ColWidths = { 0, 0, 131, 65 };
    
    /// <summary>
    /// Member ID of the Public pseudo-member; its key is always derived with User.GetUserKeyFromId.
    /// </summary>
    private const string m_PublicMemberId = "*";
    private bool m_IsGlobalEdit;
    private AddressBookMaster m_AbMaster;
    private string m_LoginString;
    private Valraria.Data.UserAccess m_UserAccess;

    private StrResourceMgr m_StrResMgr;
    private string m_FullAccessMemberListStr;
    private string m_ReadAccessMemberListStr;
    DataTable m_MemberTable;
    private string m_NoAccessText = "No Access";
    private string m_ReadAccessText = "Read Access";
    private string m_FullAccessText = "Full Access";
    private string m_PublicMemberName = "Public";

    private DataColumn[] MaxGrid2Columns()
    {
        m_Columns[2] = m_StrResMgr.GetString(-1, "FLD_SelAccMem_Col_Name");
        m_Columns[3] = m_IsGlobalEdit ? " " : m_StrResMgr.GetString(-1, "FLD_SelAccMem_Col_Permission");

        // Two fixed columns plus a SORT/DATA pair for each display column, so four entries give
        // six columns: KEY, TYPE, SORT0001, DATA0001, SORT0002, DATA0002. Row indices elsewhere
        // follow this layout: 2 is the sort name, 3 the display name, 4 the permission number and
        // 5 the permission text.
        DataColumn[] cols = new DataColumn[m_Columns.Length * 2 - 2];
        cols[0] = new DataColumn("KEY");
        cols[1] = new DataColumn("TYPE");
        for (int i = 2; i < m_Columns.Length; ++i)
        {
            cols[(i - 1) * 2] = new DataColumn("SORT" + (i - 1).ToString("D4"));
            cols[(i - 1) * 2 + 1] = new DataColumn("DATA" + (i - 1).ToString("D4"));
        }
        return cols;
    }

    private string GetPermissionText(Permission p)
    {
        switch(p)
        {
            case Permission.NoAccess:
                return m_NoAccessText;
            case Permission.ReadAccess:
                return m_ReadAccessText;
            case Permission.FullAccess:
                return m_FullAccessText;
        }

        // Reached only for a value outside the enum, such as a client number other than 0 to 2.
        return "";
    }
    
    public SelectedMembersGridDataProvider(AddressBookMaster abMaster, string loginString, User currentUser, StrResourceMgr strResMgr, string fullListStr, string readListStr, bool isGlobalEdit)
        : base(abMaster, loginString, currentUser)
    {
        m_StrResMgr = strResMgr;
        m_FullAccessMemberListStr = fullListStr;
        m_ReadAccessMemberListStr = readListStr;
        m_IsGlobalEdit = isGlobalEdit;
        m_MemberTable = null;
        m_AbMaster = abMaster;
        m_LoginString = loginString;

        m_UserAccess = m_AbMaster.CreateUserAccess(m_LoginString);
    }

    public void AddIcons()
    {
        // Maps each member type code written by AddMemberToDataTable to an icon URL, and adds the
        // map to the result set as a separate IconData table.
        DataTable dtImgTypeMap = new DataTable("IconData");
        DataColumnCollection cols = dtImgTypeMap.Columns;
        cols.AddRange(new DataColumn[]{new DataColumn("Type"), new DataColumn("Url")});
        
        string[][] typeMap = 
            new string[][]{ new string[] {"P",  Page.ResolveClientUrl("~/images/userType_public.gif")},
                            new string[] {"G",  Page.ResolveClientUrl("~/images/groupType_enabled.gif")},
                            new string[] {"UD", Page.ResolveClientUrl("~/images/userType_disabled.gif")},
                            new string[] {"US", Page.ResolveClientUrl("~/images/userType_maxsync.gif")},
                            new string[] {"U",  Page.ResolveClientUrl("~/images/userType_enabled.gif")}};

        foreach (string[] row in typeMap)
        {
            DataRow dr = dtImgTypeMap.NewRow();
            dr[0] = row[0];
            dr[1] = Page.ResolveUrl(row[1]);
            dtImgTypeMap.Rows.Add(dr);
        }

        AddTableToResultSet(dtImgTypeMap);
    }

    public NameValueCollection GetMemberRightCol()
    {
        NameValueCollection col = new NameValueCollection();
        foreach (DataRow row in m_MemberTable.Rows)
        {
            // Maps each member key to its permission number; for example, a read-access member
            // gives "1".
            col.Add(row[0].ToString(), Convert.ToInt32(row[4]).ToString());
        }

        return col;
    }
    
    public string GetMemberNameListStr(string memberKeyListStr)
    {
        StringBuilder memberNameList = new StringBuilder();
        if (memberKeyListStr != null)
        {
            // Keys that are not in the table are skipped: for "a|b|x" where x is unknown, the
            // result is the two names joined with ", ".
            string[] memberKeyList = memberKeyListStr.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string memberKey in memberKeyList)
            {
                DataRow row = m_MemberTable.Rows.Find(memberKey);
                if (row != null)
                {
                    if (memberNameList.ToString() == "")
                    {
                        memberNameList.Append(row[3].ToString());
                    }
                    else
                    {
                        memberNameList.Append(String.Format(", {0}", row[3].ToString()));
                    }
                }
            }
        }

        return memberNameList.ToString();
    }
    
    public void AddMember(string key, string name, Permission p)
    {
        // Duplicate keys are ignored, so adding an existing member neither changes its permission
        // nor moves the current row.
        if (m_MemberTable.Rows.Find(key) == null)
        {
            DataRow newRow = AddMemberToDataTable(m_MemberTable, key, name, p);
            m_MemberTable.Rows.Add(newRow);
            // The new member's right may lower Public's right, and the new row becomes the grid's
            // current row.
            AdjustPublicMemberPermission(p);
            Grid.CurrentKey = key;
        }
    }

    private void AdjustPublicMemberPermission(Permission p)
    {
        // Public FullAccess drops to ReadAccess when a member gets FullAccess, and Public
        // ReadAccess or FullAccess drops to NoAccess when a member gets ReadAccess. Other cases,
        // such as a member given FullAccess while Public has ReadAccess, leave Public as it is.
        if (!m_IsGlobalEdit)
        {
            DataRow publicRow = m_MemberTable.Rows.Find(Valraria.Data.User.GetUserKeyFromId(m_PublicMemberId));
            if (publicRow != null)
            {
                if (p == Permission.FullAccess && Convert.ToInt32(publicRow[4]) == (int)Permission.FullAccess)
                {
                    publicRow[4] = (int)Permission.ReadAccess;
                    publicRow[5] = GetPermissionText(Permission.ReadAccess);

                }
                else if (p == Permission.ReadAccess && Convert.ToInt32(publicRow[4]) != (int)Permission.NoAccess)
                {
                    publicRow[4] = (int)Permission.NoAccess;
                    publicRow[5] = GetPermissionText(Permission.NoAccess);
                }
            }
        }
    }
    
    public void RemoveMember(string key)
    {
        DataRow rowFound = m_MemberTable.Rows.Find(key);
        if (rowFound != null)
        {
            m_MemberTable.Rows.Remove(rowFound);
        }
    }

    public void ReInit(string fullListStr, string readListStr)
    {
        m_FullAccessMemberListStr = fullListStr;
        m_ReadAccessMemberListStr = readListStr;
        m_MemberTable = null;
    }
    
    public override void OnColumnData()
    {
        // Columns are added only once; the Name column gets width 131 and a true flag, and the
        // permission column gets width 65 and a blank header in global edit.
        if (ColumnSet.IsEmpty())
        {
            for (int i = 2; i < m_Columns.Length; ++i)
            {
                if (i == 2)
                {
                    ColumnSet.AddColumn(new MaxGrid2Column(m_Columns[i], m_ColWidths[i], true));
                }
                else
                {
                    string permstr = m_IsGlobalEdit ? " " : m_StrResMgr.GetString(-1, "FLD_SelAccMem_Col_Permission");
                    ColumnSet.AddColumn(new MaxGrid2Column(permstr, m_ColWidths[i]));
                }
            }
        }
    }

    private DataRow AddMemberToDataTable(DataTable dataTable, string memberKey, string memberName, string memberSortingName, Permission permission)
    {
        DataRow newUserRow = dataTable.NewRow();

        newUserRow[0] = memberKey;
        // A member ID starting with "." is a group (G). Otherwise an enabled user is U, a disabled
        // user for whom IsMaxSyncUser holds is US, and any other disabled user is UD. The Public
        // ID gives P.
        string memberId = User.GetUserIdFromKey(memberKey);
        if (memberId != m_PublicMemberId)
        {
            if (memberId.StartsWith("."))
            {
                newUserRow[1] = "G";
            }
            else
            {
                if (!m_UserAccess.IsDisabledUser(memberKey))
                {
                    newUserRow[1] = "U";
                }
                else if (m_UserAccess.IsMaxSyncUser(memberKey))
                {
                    newUserRow[1] = "US";
                }
                else
                {
                    newUserRow[1] = "UD";
                }
            }
        }
        else
        {
            newUserRow[1] = "P";
        }

        // In global edit, Public is renamed and given the sort name "0--". Elsewhere groups get a
        // "1-" prefix and all other members "0-", so user Ann sorts as "0-Ann", ahead of group
        // Staff at "1-Staff".
        if (m_IsGlobalEdit && newUserRow[1].ToString().CompareTo("P") == 0)
        {
            memberSortingName = "0--";
            memberName = "Public";
        }
        else
        {
            // sort Public 1st, User 2nd and Group 3rd
            memberSortingName = (memberId.StartsWith(".") ? "1-" : "0-") + memberSortingName;
        }

        newUserRow[2] = memberSortingName;
        newUserRow[3] = memberName;
        newUserRow[4] = (int)permission;
        // Permission text is left blank in global edit, matching the blank permission header.
        newUserRow[5] = m_IsGlobalEdit ? "" : GetPermissionText(permission);

        return newUserRow;
    }
    
    /// <summary>
    /// Uses the display name as the sort name.
    /// </summary>
    private DataRow AddMemberToDataTable(DataTable dataTable, string memberKey, string memberName, Permission permission)
    {
        return AddMemberToDataTable(dataTable, memberKey, memberName, memberName, permission);
    }

    public override DataTable OnInitAll()
    {
        AddIcons();

        // The table is built only on the first call after construction or ReInit; later calls
        // return a copy, so the cached rows themselves are not handed out.
        if (m_MemberTable == null)
        {
            DataTable dataTable = new DataTable("GridData");
            dataTable.Columns.AddRange(MaxGrid2Columns());
            // The member key is the primary key, which the Rows.Find calls elsewhere depend on; a
            // key repeated within or across the lists fails on Rows.Add, and the exception
            // propagates.
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns[0] };

            try
            {
                string[] fullAccessMemberKeyList = m_FullAccessMemberListStr.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                string[] readAccessMemberKeyList = m_ReadAccessMemberListStr.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                Permission publicRight = Permission.NoAccess;

                // Public's right comes from the lists: FullAccess if its key is in the full list,
                // else ReadAccess if it is in the read list, else NoAccess.
                if (Array.IndexOf(fullAccessMemberKeyList, User.GetUserKeyFromId(m_PublicMemberId)) >= 0)
                {
                    publicRight = Permission.FullAccess;
                }
                else if (Array.IndexOf(readAccessMemberKeyList, User.GetUserKeyFromId(m_PublicMemberId)) >= 0)
                {
                    publicRight = Permission.ReadAccess;
                }

                // Outside global edit Public is always added first, with sort name " ", and the
                // loops below skip its key so that it is not added twice.
                if (!m_IsGlobalEdit)
                {
                    dataTable.Rows.Add(AddMemberToDataTable(dataTable, User.GetUserKeyFromId(m_PublicMemberId), m_PublicMemberName, " ", publicRight ));
                }

                // Display names are looked up by the member ID derived from each key.
                ResourceAccess ra = Master.CreateResourceAccess(LoginString);
                foreach (string userkey in fullAccessMemberKeyList)
                {
                    if (!m_IsGlobalEdit && userkey == User.GetUserKeyFromId(m_PublicMemberId))
                        continue;
                    dataTable.Rows.Add(AddMemberToDataTable(dataTable, userkey, ra.GetUserDisplayNameById(User.GetUserIdFromKey(userkey)), Permission.FullAccess));
                }
                foreach (string userkey in readAccessMemberKeyList)
                {
                    if (!m_IsGlobalEdit && userkey == User.GetUserKeyFromId(m_PublicMemberId))
                        continue;
                    dataTable.Rows.Add(AddMemberToDataTable(dataTable, userkey, ra.GetUserDisplayNameById(User.GetUserIdFromKey(userkey)), Permission.ReadAccess));
                }
            }
            catch { throw; }

            m_MemberTable = dataTable;
            return m_MemberTable;
        }

        return m_MemberTable.Copy();
    }

    public override void OnRowExtraData(string CodeId, string actKey)
    {
        //Selected Rows are by default full access
        XmlDocument doc = new XmlDocument();
        bool isConflict = false;
        Permission targetPermission = Permission.FullAccess;
        // With no selection, or with only the current row selected, the result is that row's
        // permission (FullAccess if there is no such row) and no conflict.
        if (Selection.Count == 0 || (Selection.Count == 1 && Selection[0].ToString() == Grid.CurrentKey))
        {
            string memberKey = null;
            if (Selection.Count == 1)
            {
                memberKey = Selection[0].ToString();
            }
            else
            {
                memberKey = Grid.CurrentKey;
            }

            DataRow targetRow = null;
            if (!string.IsNullOrEmpty(memberKey))
            {
                targetRow = m_MemberTable.Rows.Find(memberKey);
            }

            if (targetRow != null)
            {
                targetPermission = (Permission)(Convert.ToInt32(targetRow[4]));
            }else{
                targetPermission = Permission.FullAccess;
            }
            isConflict = false;
        }
        else
        {
            // Otherwise the selected keys plus the current row are compared in order; Conflict
            // becomes true at the first permission that differs from the previous one, and
            // Permission reports the last row read.
            bool isFirst = true;
            Permission firstMemberPermission = Permission.FullAccess;
            ArrayList selection = new ArrayList();
            selection.AddRange(Selection);
            if (!string.IsNullOrEmpty(Grid.CurrentKey))
            {
                selection.Add(Grid.CurrentKey);
            }

            foreach (string memberKey in selection)
            {
                DataRow row = m_MemberTable.Rows.Find(memberKey);
                targetPermission = (Permission)(Convert.ToInt32(row[4]));
                if (isFirst)
                {
                    isFirst = false;
                }
                else
                {
                    if (firstMemberPermission != (Permission)(Convert.ToInt32(row[4])))
                    {
                        isConflict = true;
                        break;
                    }
                }
                firstMemberPermission = targetPermission;
            }
        }

        // The result is a MemGrid_SelMemberInfo element holding Conflict ("1" or "0") and
        // Permission (the enum number).
        XmlElement root = doc.CreateElement("MemGrid_SelMemberInfo");
        doc.AppendChild(root);

        XmlElement conflict = doc.CreateElement("Conflict");
        root.AppendChild(conflict);
        conflict.InnerText = isConflict ? "1" : "0";

        XmlElement permission = doc.CreateElement("Permission");
        root.AppendChild(permission);
        permission.InnerText = Convert.ToInt32(targetPermission).ToString();

        SetResultXml(doc);
    }

    public override void OnClientCommand(string commandId, string rowKey, ArrayList extraParamsArray)
    {
        // Handles only the UpdateAccessRight command, matched without regard to case, with the new
        // permission number as its first extra parameter.
        if (string.Compare(commandId, "UpdateAccessRight", true) == 0 && extraParamsArray != null && extraParamsArray.Count > 0)
        {
            Permission rightToUpdate = (Permission)(Convert.ToInt32(extraParamsArray[0]));

            StringCollection rowToUpdate = new StringCollection();
            rowToUpdate.AddRange((string[])Selection.ToArray(typeof(string)));

            // The current row is updated too, and is added only once even if it is also selected.
            if (!string.IsNullOrEmpty(Grid.CurrentKey) && !rowToUpdate.Contains(Grid.CurrentKey))
            {
                rowToUpdate.Add(Grid.CurrentKey);
            }

            foreach (string key in rowToUpdate)
            {
                DataRow row = m_MemberTable.Rows.Find(key);
                if (row != null)
                {
                    row[4] = (int)rightToUpdate;
                    row[5] = GetPermissionText(rightToUpdate);
                }
            }

            // Public is adjusted only when it was not itself among the updated rows; for example,
            // setting two users to FullAccess while Public has FullAccess drops Public to
            // ReadAccess.
            if (!rowToUpdate.Contains(Valraria.Data.User.GetUserKeyFromId(m_PublicMemberId)))
            {
                AdjustPublicMemberPermission(rightToUpdate);
            }
        }
    } 
}
