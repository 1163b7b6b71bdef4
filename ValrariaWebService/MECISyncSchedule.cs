/*
 * Holds one sync schedule record as Mx wrappers, all created with the object: recurrence type with
 * an integer and a date value, external database type, name, user id, password and extra info, the
 * table and criteria to sync, and a user id. Enabled and Personal are MxInteger, not MxBoolean.
 */
using System.Xml.Serialization;
using System.Web;
using System.Web.UI.WebControls;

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
          public MxString ExtDbName= new MxString();
          public MxString ExtExtraInfo= new MxString();
          public MxString ExtDbUserId= new MxString();
          public MxString ExtDbPassword= new MxString();
          public MxString SyncTable = new MxString();
          public MxString SyncCriteria= new MxString();
          public MxString SyncCriteriaExt = new MxString();
          public MxString MaxUserId= new MxString();
      }
