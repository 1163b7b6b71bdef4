

/*
 * MobileSyncSetting gathers sync options for address book entries, opportunities and customer
 * service cases, and for notes, documents, appointments and tasks, plus a conflict resolution
 * value. MobileSyncSettingNativeRecord is a flat record of schedule columns in plain ints and
 * strings.
 */
namespace Valraria.Data
{
	public class MobileSyncSetting : MxAbObject
	    {
	    /// <summary>
	    /// The nine arrays repeat one pattern for each record kind: note categories, document
	    /// categories and UDF setups. They have no initializer, so each one is null until assigned.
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

	    /// <summary>
	    /// Each record kind has its own sync switch, favourite list key and note type.
	    /// </summary>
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

	    /// <summary>
	    /// Documents can be limited by type, by size in bytes (held as a double) and by age in
	    /// minutes, and IgnoreDocSize is a separate switch.
	    /// </summary>
	    public MxBoolean DocSync = new MxBoolean();
	    public MxBoolean IgnoreDocSize = new MxBoolean();
	    public MxString DocType = new MxString();
	    public MxDouble DocSizeBytes = new MxDouble();
	    public MxInteger DocAgeMinutes = new MxInteger();

	    /// <summary>
	    /// Appointments and tasks each have a from window and a to window, counted in minutes.
	    /// </summary>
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

	public class MobileSyncSettingNativeRecord
	        {
	            public int Record_Id;
	            public int Personal;
	            public int Enabled;
	            public int RecurType;
	            public int RecurDataInt;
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
}
