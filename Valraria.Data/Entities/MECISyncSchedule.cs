/*
 * MECISyncSchedule holds one sync schedule: whether it is personal and enabled, its recurrence,
 * the external database it targets and the table and criteria to sync.
 */
using System.Xml.Serialization;

namespace Valraria.Data
{
	public class MECISyncSchedule : MxAbObject
	      {
	          public MxInteger RecordId = new MxInteger();
	          public MxInteger Personal = new MxInteger();
	          public MxInteger Enabled = new MxInteger();
	          public MxInteger RecurType = new MxInteger();
	          public MxInteger RecurDataInt = new MxInteger();
	          public MxDateTime RecurDataDate = new MxDateTime();
	          public MxString MaxExtraInfo = new MxString();
	          public MxString ExtType = new MxString();
	          /// <summary>
	          /// The same columns appear as plain ints and strings in
	          /// MobileSyncSettingNativeRecord, which has no counterpart for ExtDbName and keeps
	          /// RecurDataDate as a string.
	          /// </summary>
	          public MxString ExtDbName= new MxString();
	          public MxString ExtExtraInfo= new MxString();
	          public MxString ExtDbUserId= new MxString();
	          public MxString ExtDbPassword= new MxString();
	          public MxString SyncTable = new MxString();
	          public MxString SyncCriteria= new MxString();
	          public MxString SyncCriteriaExt = new MxString();
	          public MxString MaxUserId= new MxString();
	      }
}
