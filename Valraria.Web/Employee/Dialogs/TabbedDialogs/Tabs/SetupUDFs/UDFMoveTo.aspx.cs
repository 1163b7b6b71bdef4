/*
 * Lets a user move one user-defined field or folder setup, chosen by the "key" query string, into
 * another folder. OnInit loads the localized strings and opens the database. Page_Load then builds
 * udfAccess before ReadQueryString resolves the setup, because ReadUdfSetup reads through
 * udfAccess and its error text needs m_StrResMgr. On the first request the folder drop-down is
 * filled with the folders of the same record kind, leaving out the moved folder's own subtree.
 * SaveChanges refuses mandatory items under an inactive parent, folder paths over the depth limit
 * and names already used in the target, and only then writes the new parent.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Valraria.Data;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;
using Valraria.Web;
using Valraria.Administrator;
public class Dialogs_TabbedDialogs_Tabs_SetupUDFs_UDFMoveTo : Valraria.Employee.MaxData, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlTitle pageTitle;
    protected HiddenField UdfMoveToMandatory;
    protected Label HeaderTitleLabel;
    protected Valraria.Web.UI.ImageLinkButton imgLinkSave;
    protected Valraria.Web.UI.ImageLinkButton imgLinkCancel;
    protected Label FieldPropertiesGroupHeaderLabel;
    protected Label NameLabel;
    protected TextBox Name;
    protected Label FolderNameLabel;
    protected DropDownList FolderList;
    protected TableRow FolderNameRow;
    protected Table FieldPropertiesTable;
    protected HtmlForm UdfDialogForm;
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    private delegate UdfSetupList ReadSomeUdfSetupAllList();
    private delegate UdfSetupList ReadSomeUdfSetupList(string searchString, bool readItems);
    /// <summary>
    /// Caches the session's "StringResourceManager" in m_StrResMgr, which every later label and
    /// message on this page reads.
    /// </summary>
    private void SetInterfaceStrings()
    {
        m_StrResMgr = (StrResourceMgr)Session["StringResourceManager"];

        pageTitle.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVE_DIALOG_TITLE");

        HeaderTitleLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_MOVE_TO");

        imgLinkSave.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_SAVE");
        imgLinkCancel.Text = m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");
        FieldPropertiesGroupHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_PROP");
        NameLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_NAME");
        FolderNameLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_NAME");
    }
    protected override void OnInit(EventArgs e)
    {
        // Runs before Page_Load, so m_StrResMgr is already set when ReadQueryString needs its
        // error text.
        SetInterfaceStrings();

        OpenDB();
        base.OnInit(e);
    }
    protected void Page_Load(object sender, EventArgs e)
    {

        // Must come before ReadQueryString, because ReadUdfSetup reads every list through
        // udfAccess; it also runs on postbacks so that SaveChanges has CurrentUdf.
        udfAccess = Master.CreateUdfAccess(LoginString);

        ReadQueryString();

        // Only the first request fills the form, since LoadFolderList clears the drop-down and
        // reselects the current parent, which would undo the user's choice on postback.
        if (!IsPostBack)
        {
            if (CurrentUdf.GetType().Name == typeof(UdfSetupFolder).Name)
            {
                FieldPropertiesGroupHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FOLDER_PROP");
            }
            else
            {
                FieldPropertiesGroupHeaderLabel.Text = m_StrResMgr.GetString(-1, "GEN_UDF_FLD_PROP");
            }
            Name.Text = Server.HtmlEncode(CurrentUdf.Name.Value);

            LoadFolderList();
        }
    }
    private StrResourceMgr m_StrResMgr;
    private UdfAccess udfAccess;
    private UdfSetup CurrentUdf;
    /// <summary>
    /// For a folder, the folder and every folder beneath it go into foldersToOmit, so none of them
    /// can be chosen as a target; for a field the set stays empty and every folder is listed.
    /// UdfMoveToMandatory tells the client "folder", "field" or "".
    /// </summary>
    private void LoadFolderList()
    {
        UdfSetupList list = ReadCurrentUdfSetupList();

        ArrayList foldersToOmit = new ArrayList();
        if (CurrentUdf.GetType().Equals(typeof(UdfSetupFolder)))
        {
            AddFoldersBelow(foldersToOmit, list, CurrentUdf.Key);
            UdfMoveToMandatory.Value = (FolderContainsMandatory(foldersToOmit, list)) ? "folder" : "";
        }
        else
        {
            UdfMoveToMandatory.Value = (CurrentUdf.Mandatory.Value) ? "field" : "";
        }


        // Keys are display paths such as "\A\B" and values are folder keys, so the entries come
        // out ordered by path text.
        SortedList sortedList = new SortedList();

        AddFoldersToSortedList(list, "", "", foldersToOmit, sortedList);

        FolderList.Items.Clear();
        // Add root folder
        FolderList.Items.Add(new ListItem("\\", ""));
        // Each item shows the path and carries the folder key as its value; top-level setups have
        // "" as their parent, matching the root item above.
        foreach (string item in sortedList.Keys)
        {
            FolderList.Items.Add(new ListItem(item, sortedList.GetByIndex(sortedList.IndexOfKey(item)).ToString()));
        }
        FolderList.SelectedValue = CurrentUdf.ParentFolder.Value;



    }

    /// <summary>
    /// Recomputes the value LoadFolderList put in UdfMoveToMandatory from freshly read data, rather
    /// than reading the posted hidden field.
    /// </summary>
    private string GetMoveToMandatory()
    {
        if (CurrentUdf.GetType().Equals(typeof(UdfSetupFolder)))
        {
            UdfSetupList list = ReadCurrentUdfSetupList();
            ArrayList foldersBelow = new ArrayList();
            AddFoldersBelow(foldersBelow, list, CurrentUdf.Key);
            return FolderContainsMandatory(foldersBelow, list) ? "folder" : "";
        }
        return CurrentUdf.Mandatory.Value ? "field" : "";
    }

    /// <summary>
    /// Chooses the list by the first true flag, in the order AbEntry, CSCase, Opportunity,
    /// Campaign, User; with no flag set it returns null.
    /// </summary>
    private UdfSetupList ReadCurrentUdfSetupList()
    {
        UdfSetupList list = null;
        if (CurrentUdf.ForAbEntry)
        {
            list = udfAccess.ReadAbEntryUdfSetupList();
        }
        else if (CurrentUdf.ForCSCase)
        {
            list = udfAccess.ReadCSCaseUdfSetupList();
        }
        else if (CurrentUdf.ForOpportunity)
        {
            list = udfAccess.ReadOpportunityUdfSetupList();
        }
        else if (CurrentUdf.ForCampaign)
        {
            list = udfAccess.ReadCampaignUdfSetupList();
        }
        else if (CurrentUdf.ForUser)
        {
            list = udfAccess.ReadUserUdfSetupList();
        }
        return list;
    }

    /// <summary>
    /// Depth-first walk that adds key and then recurses into each folder whose ParentFolder equals
    /// it. Example: moving F, whose child G holds H, yields F, G and H.
    /// </summary>
    private void AddFoldersBelow(ArrayList foldersToOmit, UdfSetupList list, string key)
    {
        foldersToOmit.Add(key);
        foreach (UdfSetup setup in list)
        {
            if (setup.GetType().Equals(typeof(UdfSetupFolder)) && setup.ParentFolder.Value.CompareTo(key) == 0)
            {
                AddFoldersBelow(foldersToOmit, list, setup.Key);
            }
        }
    }
    /// <summary>
    /// Starts from rootKey "" for the top level; since recursion happens only on folders that were
    /// added, a skipped key drops its whole subtree as well.
    /// </summary>
    private void AddFoldersToSortedList(UdfSetupList setupList, string rootKey, string rootPath, ArrayList skipKeys, SortedList sortedList)
    {
        foreach (UdfSetup setup in setupList)
        {
            if (setup.GetType().Equals(typeof(UdfSetupFolder)) && rootKey.CompareTo(setup.ParentFolder.Value) == 0
                && !skipKeys.Contains(setup.Key))
            {
                string folderPath = rootPath + "\\" + setup.Name.Value;
                //Prevent exception from duplicate folder names
                string testText = " - Duplicate ";
                // Worked example: if "\Sales" is already a key, the loop makes "\Sales - Duplicate
                // 1"; on a further clash the old suffix is cut after its leading space before the
                // next count is appended.
                int count = 1;
                while (sortedList.ContainsKey(folderPath))
                {
                    int loc = folderPath.LastIndexOf(testText);
                    if (-1 < loc) { folderPath = folderPath.Substring(0, loc + 1); }
                    folderPath = folderPath + testText + Convert.ToString(count++);
                }

                // The current parent folder is kept in the choices, and its children are walked
                // too. Only the "\" root entry and the existing selection stand for "stay where
                // it is".
                sortedList.Add(folderPath, setup.Key);

                AddFoldersToSortedList(setupList, setup.Key, folderPath, skipKeys, sortedList);
            }
        }
    }
    /// <summary>
    /// Returns true at the first mandatory setup whose parent is any key in the set; given
    /// AbEntry's subtree from AddFoldersBelow, this covers the moved folder and all its subfolders.
    /// </summary>
    private bool FolderContainsMandatory(ArrayList foldersToOmit, UdfSetupList list)
    {
        foreach (UdfSetup setup in list)
        {
            if (setup.Mandatory.Value)
            {
                foreach (string key in foldersToOmit)
                {
                    if (setup.ParentFolder.Value.CompareTo(key) == 0)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// A missing "key" throws with localized text; a key that matches nothing leaves CurrentUdf
    /// null, because ReadUdfSetup returns null.
    /// </summary>
    private void ReadQueryString()
    {
        string Key = Request.QueryString["key"];
        if (Key == null)
        {
            throw new Exception(m_StrResMgr.GetString(-1, "MSG_UDF_KEY_MISSING"));
        }

        CurrentUdf = ReadUdfSetup(Key);
    }

    /// <summary>
    /// Each check shows its own alert and returns before anything is written: mandatory item under
    /// an inactive parent, then folder depth, then duplicate name.
    /// </summary>
    protected void SaveChanges(object sender, EventArgs e)
    {
        if (CurrentUdf != null)
        {

            string newFolderKey = FolderList.SelectedValue;

            string sMoveToMandatory = GetMoveToMandatory();

            bool isInactiveFlag = false;

            // The path and isInactiveFlag describe the target folder; if no setup is found for
            // newFolderKey, the flag stays false and the path is "\".
            string sPath = ReadUdfSetupParentFolder(newFolderKey, false, ref isInactiveFlag);


            // A mandatory field, or a folder holding one anywhere below it, cannot move under a
            // target whose flag is set; the two branches differ only in their message.
            if (sMoveToMandatory.Length > 0)
            {
                if (sMoveToMandatory == "field")
                {
                    if (isInactiveFlag)
                    {
                        string msg = m_StrResMgr.GetString(-1, "MSG_UDF_CANNOT_MOVE_FLD");
                        SessionVars.Alert(this, msg);

                        return;
                    }
                }
                else if (sMoveToMandatory == "folder")
                {
                    if (isInactiveFlag)
                    {
                        string msg = m_StrResMgr.GetString(-1, "MSG_UDF_CANNOT_MOVE_ONE_MORE_FLD");
                        SessionVars.Alert(this, msg);

                        return;
                    }
                }
            }

            //Check for folders > 3 levels
            if (CurrentUdf.GetType() == typeof(UdfSetupFolder))
            {
                if (IsFolderLevelOverLimit(sPath))
                {
                    return;
                }
            }
            //Check for name duplication
            if (CheckForDuplicateUdfNameInFolder(newFolderKey, CurrentUdf.Name.ToString(), CurrentUdf.Key))
            {
                return;
            }
            // Parent and sort value change only after every check has passed, and both are saved
            // by one UdfSetupUpdate call.
            CurrentUdf.ParentFolder.Value = newFolderKey;
            CurrentUdf.AlternateSortValue.Value = "999999999999";

            udfAccess.UdfSetupUpdate(CurrentUdf);

            JavaScript.CloseWindow(this, "1");
        }
    }

    /// <summary>
    /// Counts the pieces between backslashes and rejects more than three: "\" gives two, "\A\B"
    /// gives three (allowed), "\A\B\C" gives four (rejected, with a startup alert script).
    /// </summary>
    private bool IsFolderLevelOverLimit(string sPath)
    {
        string[] sPaths = sPath.Split(new string[] { "\\" }, StringSplitOptions.None);
        if (sPaths.Length > 3)
        {
            string msg = "alert('" + m_StrResMgr.GetString(-1, "MSG_UDF_FOLDERLEVEL_OVERLIMIT") + "');";
            ClientScript.RegisterStartupScript(GetType(), "FileNotAccessible", SessionVars.ScriptEnclose(msg));
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns "\" when the key resolves to no setup, leaving isAnyParentInactive as the caller
    /// passed it; otherwise both path and flag come from udfAccess.
    /// </summary>
    private string ReadUdfSetupParentFolder(string udfSetupKey, bool getParent, ref bool isAnyParentInactive)
    {
        UdfSetup udfSetup = ReadUdfSetup(udfSetupKey);

        string sPath = "\\";
        if (udfSetup != null)
        {

            sPath = udfAccess.ReadUdfSetupParentFolderPath(udfSetup, getParent, ref isAnyParentInactive);

        }
        return sPath;
    }


    /// <summary>
    /// Picks the name check by the record-kind flag, passing the setup's own key as ignoreKey; on a
    /// clash it alerts with the name formatted into the message.
    /// </summary>
    private bool CheckForDuplicateUdfNameInFolder(string folderKey, string name, string ignoreKey)
    {
        bool duplicateName = false;
        if (CurrentUdf.ForAbEntry)
        {
            duplicateName = udfAccess.IsAbEntryUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (CurrentUdf.ForOpportunity)
        {
            duplicateName = udfAccess.IsOpportunityUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (CurrentUdf.ForCSCase)
        {
            duplicateName = udfAccess.IsCSCaseUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (CurrentUdf.ForCampaign)
        {
            duplicateName = udfAccess.IsCampaignUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }
        else if (CurrentUdf.ForUser)
        {
            duplicateName = udfAccess.IsUserUdfSetupNameTakenInFolder(folderKey, name, ignoreKey);
        }

        if (duplicateName)
        {
            SessionVars.Alert(this, String.Format(m_StrResMgr.GetString(-1, "MSG_UDF_NAME_EXISTS"), name));
        }
        return duplicateName;
    }


    /// <summary>
    /// Tries the AbEntry, CSCase, Opportunity, Campaign and User lists in that order, stops at the
    /// first that returns anything and returns its first entry; null when all are empty or any read
    /// throws.
    /// </summary>
    private UdfSetup ReadUdfSetup(string UdfSetupKey)
    {
        try
        {
            ReadSomeUdfSetupList[] alerts = { udfAccess.ReadAbEntryUdfSetupList, 
                udfAccess.ReadCSCaseUdfSetupList,
                udfAccess.ReadOpportunityUdfSetupList,
                udfAccess.ReadCampaignUdfSetupList,
                udfAccess.ReadUserUdfSetupList};
            UdfSetupList list = null;
            int i = 0;
            // The do-while always reads the first list, and ++i moves on only while the last
            // result was empty.
            do
            {
                list = alerts[i](String.Format(Search.KEY(UdfSetupKey)), true);
            } while (++i < alerts.Length && list.Count == 0);
            return list.Count > 0 ? list[0] : null;
        }
        catch { return null; }
    }

}
