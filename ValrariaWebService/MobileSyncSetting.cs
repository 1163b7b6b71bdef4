/*
 * Gathers mobile sync options. For address book entries, opportunities and CS cases it keeps a
 * sync flag, a favorite list key, a note type and arrays of note categories, document categories
 * and UDF setups. Shared settings cover notes, documents, appointments and tasks, with minute
 * counts, document size and type limits, and a conflict resolution string.
 */
using System.Web;

public class MobileSyncSetting : MxAbObject
    {
    /// <summary>
    /// None of the nine arrays has an initializer, so each is null until filled, while every Mx
    /// field below starts as an empty wrapper.
    /// </summary>
    public UdfSetupTableItem[] AbEntryNoteCategoryList;
    public UdfSetupTableItem[] AbEntryDocCategoryList;
    public UdfSetup[] AbEntryUDFList;
    public UdfSetupTableItem[] OppNoteCategoryList;
    public UdfSetupTableItem[] OppDocCategoryList;
    public UdfSetup[] OppUDFList;
    public UdfSetupTableItem[] CSCaseNoteCategoryList;
    public UdfSetupTableItem[] CSCaseDocCategoryList;
    public UdfSetup[] CSCaseUDFList;

    public MxBoolean AbEntrySync = new MxBoolean(); 
    public MxString AbEntryFavListKey = new MxString(); 
    public MxString AbEntryNoteType = new MxString();

    public MxBoolean OppSync = new MxBoolean();
    public MxString OppFavListKey = new MxString();
    public MxString OppNoteType = new MxString();

    public MxBoolean CSCaseSync = new MxBoolean();
    public MxString CSCaseFavListKey = new MxString();
    public MxString CSCaseNoteType = new MxString();

    public MxBoolean NotesSync = new MxBoolean();
    public MxInteger NotesSyncFromMinutes = new MxInteger();

    public MxBoolean DocSync = new MxBoolean();
    public MxBoolean IgnoreDocSize = new MxBoolean();
    public MxString DocType = new MxString();
    /// <summary>
    /// Document size is an MxDouble, not an integer type.
    /// </summary>
    public MxDouble DocSizeBytes = new MxDouble();
    public MxInteger DocAgeMinutes = new MxInteger();

    public MxBoolean ApptSync = new MxBoolean();
    public MxInteger ApptSyncFromMinutes = new MxInteger();
    public MxInteger ApptSyncToMinutes = new MxInteger();
    public MxBoolean IncludePrivateAppt = new MxBoolean();

    public MxBoolean TasksSync = new MxBoolean();
    public MxInteger TasksSyncFromMinutes = new MxInteger();
    public MxInteger TasksSyncToMinutes = new MxInteger();
    public MxBoolean CarryForwardUnfinishedTasks = new MxBoolean();

    public MxString ConflictResolution = new MxString();
}

/// <summary>
/// Mirrors MECISyncSchedule's columns as plain ints and strings, with Record_Id in place of
/// RecordId and no ExtDbName.
/// </summary>
public class MobileSyncSettingNativeRecord
        {
            public int Record_Id;
            public int Personal;
            public int Enabled;
            public int RecurType;
            public int RecurDataInt;
            /// <summary>
            /// RecurDataDate is a string here but an MxDateTime in MECISyncSchedule, so moving data
            /// between the two needs a text-to-date conversion.
            /// </summary>
            public string RecurDataDate;
            public string MaxUserId;
            public string ExtType;
            public string ExtDbUserId;
            public string ExtDbPassword;
            public string SyncTable;
            public string SyncCriteria;
            public string SyncCriteriaExt;
            public string MaxExtraInfo;
            public string ExtExtraInfo;
        }
