/*
 * Fills one EntryCounts object with the number of records linked to a single key, and the
 * overloaded Count chosen by the record kind decides which numbers are set. The AbEntry, case and
 * opportunity overloads run CommonCount for notes, documents, tasks, appointments and non-empty
 * UDFs, and the AbEntry overload also counts cases and opportunities. The appointment and task
 * overloads only look up the parent entry and name its kind in ParentTypeName. A count of -1 means
 * the user's rights deny that kind of record. Counts is created once per instance and never reset,
 * so UDFNonEmptyCount adds up if several entries are counted with one instance.
 */
namespace Valraria.Wireless {
using System;
using Valraria.Data;

/// <summary>
/// Gets counts for a given entry of the parent keys and counts.
/// </summary>
public class EntryStats
{
  private AddressBookMaster		abMaster;
  private string				loginString;
  private User					currentUser;
  /// <summary>
  /// Stays null with the shorter constructor until the first CommonCount with UDF read rights loads
  /// the definitions for that key; later calls on this instance reuse the same list.
  /// </summary>
  private UdfDefinitionList		udfDefList;
  /// <summary>
  /// Public result read by the caller after a Count call.
  /// </summary>
  public	EntryCounts			  Counts;	
  private User.RightsClass    rights;

  /// <summary>
  /// Takes a UDF definition list the caller already read, so CommonCount skips its own read.
  /// </summary>
  public EntryStats(AddressBookMaster Master, string LoginString, User CurrentUser, UdfDefinitionList EntryUdfDefList) 
  {
    this.abMaster		  = Master;
    this.loginString	= LoginString;
    this.currentUser	= CurrentUser;
    // Rights are copied once, so a null CurrentUser throws here rather than later.
    this.rights       = this.currentUser.Rights;
    this.udfDefList	  = EntryUdfDefList;				//List of User Defined Fields for this search
    
    this.Counts		    = new EntryCounts();
  }

  /// <summary>
  /// Leaves the UDF list null, so CommonCount reads it for the first key counted.
  /// </summary>
  public EntryStats(AddressBookMaster Master, string LoginString, User CurrentUser) 
  {
    this.abMaster		  = Master;
    this.loginString	= LoginString;
    this.currentUser	= CurrentUser;
    this.rights       = this.currentUser.Rights;
    this.udfDefList	  = null;
    
    this.Counts		    = new EntryCounts();
  }

  /// <summary>
  /// Tasks and appointments are counted without a rights check, while notes, documents and UDFs
  /// fall back to -1 when the matching read right is off.
  /// </summary>
  private void CommonCount(string key)
  {
    // Just count parent records
    if (this.rights.NoteRead.Value)
    {
      this.Counts.NoteCount = this.abMaster.CreateNoteAccess(this.loginString).ReadNoteCount(key);
    }
    else
    {
      this.Counts.NoteCount = -1;
    }

    if (this.rights.DocumentRead.Value)
    {
      this.Counts.DocumentCount = this.abMaster.CreateDocumentAccess(this.loginString).ReadDocumentCount(key);
    }
    else
    {
      this.Counts.DocumentCount = -1;
    }

    this.Counts.TaskCount = this.abMaster.CreateTaskAccess(this.loginString).ReadTaskCount(key);

    this.Counts.AppointmentCount = this.abMaster.CreateAppointmentAccess(this.loginString).ReadAppointmentCount(key);


    if (this.rights.UdfRead.Value)
    {
      if (this.udfDefList == null)
      {
        // Loaded lazily only when the UDF right is on, so a user without it never triggers this
        // read.
        this.udfDefList = this.abMaster.CreateUdfAccess(this.loginString).ReadUdfDefinitionAndUdfList (key, false);
      }
      foreach (UdfDefinition udfDef in this.udfDefList)
      {
        // do want to include certain types of UDFs to be displayed in UDF section
        if (IsDisplayableInUdfSection(udfDef.TypeId))
        {
          // A null field or one whose text is empty is not counted; e.g. three displayable
          // definitions holding null, "" and "abc" add 1.
          if (udfDef.Field != null)
          {
            if (!String.IsNullOrEmpty(udfDef.Field.ToString()))
            {
              this.Counts.UDFNonEmptyCount ++;
            }
          }
        }
      }
    }
    else
    {
      this.Counts.UDFNonEmptyCount = -1;
    }

  }

  /// <summary>
  /// Rejects every type id above 59999 and six listed ids: 59999 gives true, 60000 gives false,
  /// 58850 gives false, 58849 gives true.
  /// </summary>
  private bool IsDisplayableInUdfSection(int iTypeId)
  {
    bool bIsDisplayable = true;
    if ((59999 < iTypeId) ||
         (iTypeId == 58850) ||
         (iTypeId == 58851) ||
         (iTypeId == 58852) ||
         (iTypeId == 58853) ||
         (iTypeId == 59900) ||
         (iTypeId == 59950))
    {
       bIsDisplayable = false;
    }
    return bIsDisplayable;
  }

  /// <summary>
  /// Runs CommonCount first, then adds the case and opportunity counts for the same key.
  /// </summary>
  public void Count (AbEntry entry) 
  {
    string key = entry.Key;

    CommonCount (key);

    // Child counts

    try
    {
      // An MxKeyTypeException from the read gives 0, not -1, so it is told apart from a missing
      // right.
      if (this.rights.CustomerServiceRead.Value)
      {
        this.Counts.CSCaseCount = this.abMaster.CreateAbEntryAccess
          (this.loginString).ReadCSCaseList (key).Count;
      }
      else
      {
        this.Counts.CSCaseCount = -1;
      }
    }
    catch (MxKeyTypeException)
    {
      // The read causes exception if there are no cases which looks wierd
      this.Counts.CSCaseCount = 0;
    }
    
    try
    {
      if (this.rights.OpportunityRead.Value)
      {
        this.Counts.OpportunityCount = this.abMaster.CreateAbEntryAccess
          (this.loginString).ReadOpportunityList (key).Count;                    
      }
      else
      {
        this.Counts.OpportunityCount = -1;
      }
    }
    catch (MxKeyTypeException)
    {
      // The read causes exception if there are no opportunities which looks wierd
      this.Counts.OpportunityCount = 0;
    }
    
  }

  public void Count (CSCase csCase) 
  {
    string key = csCase.Key;

    CommonCount (key);

    // Any parent key not for Individual is labelled Company with no further check.
    MxKey ParentKey = new MxKey (csCase.ParentKey);
    if (ParentKey.IsForObject ("Individual"))
    {
      this.Counts.ParentTypeName = "Individual";
    }
    else
    {
      this.Counts.ParentTypeName = "Company";
    }
  }

  public void Count (Opportunity opp) 
  {
    string key = opp.Key;

    CommonCount (key);

    MxKey ParentKey = new MxKey (opp.ParentKey);
    if (ParentKey.IsForObject ("Individual"))
    {
      this.Counts.ParentTypeName = "Individual";
    }
    else
    {
      this.Counts.ParentTypeName = "Company";
    }
  }

  /// <summary>
  /// Unlike the first three overloads this one skips CommonCount, so only ParentTypeName is set.
  /// </summary>
  public void Count (Appointment app) 
  {
    string key = app.Key;

    if (0 < app.AbEntryKeys.Count)
    {
      // Only the first linked entry key is used, passed as a filter such as "KEY(k1)" for key k1.
      AbEntryList abEntryList = this.abMaster.CreateAbEntryAccess
        (this.loginString).ReadList("KEY(" + app.AbEntryKeys[0].ToString() + ")");
      if (0 < abEntryList.Count)
      {
        string parentKey = abEntryList[0].Key;
        MxKey newKey = new MxKey(parentKey);
        // Checked in order Individual, Company, Contact; any other key kind gets the generic
        // "Parent".
        if (newKey.IsForObject("Individual"))
        {
          this.Counts.ParentTypeName = "Individual";
        }
        else if (newKey.IsForObject("Company"))
        {
          this.Counts.ParentTypeName = "Company";
        }
        else if (newKey.IsForObject("Contact"))
        {
          this.Counts.ParentTypeName = "Contact";
        }
        else
        {
          this.Counts.ParentTypeName = "Parent";
        }
      } //record
      else
      {
        this.Counts.ParentTypeName = "";
      }
    } //at least 1 abEntryKeys
    else
    {
      this.Counts.ParentTypeName = "";
    }
  } //end Count Appointment

  /// <summary>
  /// Like the appointment overload it skips CommonCount and sets only ParentTypeName.
  /// </summary>
  public void Count (Valraria.Data.Task task) 
  {
    string key = task.Key;

    // An empty parent contact key skips the lookup and leaves ParentTypeName empty.
    if (0 < task.ParentContactKey.Value.Length)
    {
      AbEntryList abEntryList = this.abMaster.CreateAbEntryAccess
        (this.loginString).ReadList("KEY(" + task.ParentContactKey.Value + ")");
      if (0 < abEntryList.Count)
      {
        string parentKey = abEntryList[0].Key;
        MxKey newKey = new MxKey(parentKey);
        if (newKey.IsForObject("Individual"))
        {
          this.Counts.ParentTypeName = "Individual";
        }
        else if (newKey.IsForObject("Company"))
        {
          this.Counts.ParentTypeName = "Company";
        }
        else if (newKey.IsForObject("Contact"))
        {
          this.Counts.ParentTypeName = "Contact";
        }
        else
        {
          this.Counts.ParentTypeName = "Parent";
        }
      } //found parent
      else
      {
        this.Counts.ParentTypeName = "";
      }
    } //parent contact key present
    else
    {
      this.Counts.ParentTypeName = "";
    }
  } //end Count Task
} // class EntryStats
}
