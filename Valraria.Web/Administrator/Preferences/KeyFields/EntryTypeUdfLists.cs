/*
 * Keeps one user-defined-field list for each entry type and sends every read or change of assigned
 * fields to the matching list. The constructor builds the lists from a fixed table that pairs each
 * entry type with a string, then reads each list through the data access objects, so InitLists
 * must run before ReadAllLists. Calls that pass a key-fields list key look for a list whose
 * KeyFieldListKey matches and otherwise treat the key as an entry-type number.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using Valraria.Data;

namespace Valraria.Administrator.Preferences.KeyFields
{
  public class EntryTypeUdfLists
  {
    public EntryTypeUdfList[] Lists;

    void InitLists(HttpSessionState Session)
    {
      EntryTypeUdfListDescriptor[] Enumerations;
      // Nine descriptors, one per entry type; their order becomes the order of Lists and so the
      // order the lookup methods search.
      Enumerations = new EntryTypeUdfListDescriptor[]
        {
        new EntryTypeUdfListDescriptor(EntryTypeEnum.Company, "_CompanyUdfList"),
        new EntryTypeUdfListDescriptor(EntryTypeEnum.Individual, "_IndividualUdfList"),
        new EntryTypeUdfListDescriptor(EntryTypeEnum.Contact, "_ContactUdfList"),
        new EntryTypeUdfListDescriptor(EntryTypeEnum.CompanyLead, "_CompanyLeadUdfList"),
        new EntryTypeUdfListDescriptor(EntryTypeEnum.IndividualLead, "_IndividualLeadUdfList"),
        new EntryTypeUdfListDescriptor(EntryTypeEnum.ContactLead, "_ContactUdfLeadList"),
        new EntryTypeUdfListDescriptor(EntryTypeEnum.Opportunity, "_OpportunityUdfList"),
        new EntryTypeUdfListDescriptor(EntryTypeEnum.Campaign, "_CampaignUdfList"),
        new EntryTypeUdfListDescriptor(EntryTypeEnum.CSCase, "_CSCaseUdfList"),
        };
      Lists = new EntryTypeUdfList[Enumerations.Length];
      int index = 0;
      foreach (EntryTypeUdfListDescriptor Descriptor in Enumerations)
      {
        Lists[index++] = new EntryTypeUdfList(Session, Descriptor);
      }
    }

    public EntryTypeUdfLists(HttpSessionState Session, UdfAccess udfAccess, DetailFieldAccess dfAccess)
    {
      InitLists(Session);
      ReadAllLists(udfAccess, dfAccess);
    }

    public void ReadAllLists(UdfAccess udfAccess, DetailFieldAccess dfAccess)
    {
      foreach (EntryTypeUdfList List in Lists)
      {
        List.ReadList(udfAccess, dfAccess);
      }
    }

    public void ClearAssignedFields(HttpSessionState Session)
    {
      EntryTypeUdfList.ClearAssignedFields(Session);
    }

    /// <summary>
    /// Returns the first list in Lists whose KeyFieldListKey matches. Otherwise the key goes
    /// through Convert.ToInt32 and a cast, so "3" selects entry type 3, a non-numeric key throws
    /// FormatException, and a number with no matching list gives null.
    /// </summary>
    EntryTypeUdfList GetUdfListByKeyFieldListKey(string KeyFieldListKey)
    {
      foreach (EntryTypeUdfList List in Lists)
      {
        if (List.KeyFieldListKey == KeyFieldListKey)
        {
          return List;
        }
      }
      // if we can't find the list by key of UDF field key, it might 
      // be a default key fields list so we use its entry type number as a key
      return GetUdfListByEntryType((EntryTypeEnum)Convert.ToInt32(KeyFieldListKey));
    }

    public EntryTypeUdfList GetUdfListByEntryType(EntryTypeEnum EntryType)
    {
      foreach (EntryTypeUdfList List in Lists)
      {
        if (List.Type == EntryType)
        {
          return List;
        }
      }
      // Returns null when no list has this type; the public methods below call members on the
      // result directly.
      return null;
    }

    public void SetAssignedFields(EntryTypeEnum EntryType, UdfDefinitionList AssignedFields, string KeyFieldListKey)
    {
      EntryTypeUdfList List = GetUdfListByEntryType(EntryType);
      // The key is stored before the fields are assigned, so later calls with this key find this
      // list by key rather than through the entry-type fallback.
      List.KeyFieldListKey = KeyFieldListKey;
      List.SetAssignedFields(AssignedFields);
    }

    public void SetAssignedFields(UdfDefinitionList AssignedFields, string KeyFieldListKey)
    {
      GetUdfListByKeyFieldListKey(KeyFieldListKey).SetAssignedFields(AssignedFields);
    }

    public UdfDefinitionList GetAssignedFields(string KeyFieldListKey)
    {
      return GetUdfListByKeyFieldListKey(KeyFieldListKey).GetAssignedFields();
    }

    public void AddToAssignedFields(string KeyFieldListKey, string UdfKey)
    {
      GetUdfListByKeyFieldListKey(KeyFieldListKey).AddToAssignedFields(UdfKey);
    }

    public void RemoveFromAssignedFields(string KeyFieldListKey, string UdfKey)
    {
      GetUdfListByKeyFieldListKey(KeyFieldListKey).RemoveFromAssignedFields(UdfKey);
    }
  }
}
