/*
 * Builds, for one entry type, a sorted list of field definitions that can serve as key fields, and
 * caches it in the ASP.NET session under a caller-supplied slot name. It also tracks which fields
 * are assigned to each key field list. Those assignments live in one session table keyed by
 * KeyFieldListKey. ReadList must run before AddToAssignedFields, because adding looks fields up in
 * UdfList. Every assignment method first reloads the shared table from the session, then changes
 * one list and writes the table back.
 */
using System;
using System.Collections;
using Valraria.Data;
using System.Web.SessionState;
using Valraria.Administrator.Comparers;

namespace Valraria.Administrator.Preferences.KeyFields {
    public class EntryTypeUdfList {
        /// <summary>
        /// Caps the size of each assigned list; AddToAssignedFields throws once a list already
        /// holds exactly this many.
        /// </summary>
        private const int MAX_KEY_FIELD_COUNT_PER_LIST = 8;
        public EntryTypeEnum Type;
        public UdfDefinitionList UdfList;
        /// <summary>
        /// Session slot that holds the cached UdfList. The slot named SessionID plus "Key" holds
        /// the KeyFieldListKey that was last saved.
        /// </summary>
        private string SessionID;
        public string KeyFieldListKey;
        /// <summary>
        /// Session slot for the table shared by every instance, which maps each KeyFieldListKey to
        /// its assigned fields.
        /// </summary>
        private const string AssignedFieldsSessionID = "_AssignedKFFields";
        private Hashtable AssignedFieldsHash;
        private HttpSessionState Session;


        /// <summary>
        /// UdfList stays null until ReadList runs, and KeyFieldListKey stays null until a caller
        /// sets it.
        /// </summary>
        public EntryTypeUdfList(HttpSessionState SessionObject, EntryTypeEnum EntryType, string UniqueSessionId) {
            Type = EntryType;
            SessionID = UniqueSessionId;
            UdfList = null;
            Session = SessionObject;
        }

        public EntryTypeUdfList(HttpSessionState SessionObject, EntryTypeUdfListDescriptor Descriptor) {
            Type = Descriptor.Type;
            SessionID = Descriptor.SessionID;
            UdfList = null;
            Session = SessionObject;
        }

        public void ReadList(UdfAccess udfAccess, DetailFieldAccess dfAccess) {
            // A list already cached in the session wins and nothing is read again, so later
            // changes to the stored definitions are not seen while the slot holds a list.
            if (Session[SessionID] != null) {
                UdfList = (UdfDefinitionList)Session[SessionID];

                // Restores the key saved by SetAssignedFields, so a rebuilt instance points at the
                // same assigned list.
                if (Session[SessionID + "Key"] != null) {
                    KeyFieldListKey = (string)Session[SessionID + "Key"];
                }

                return;
            }

            string parentKey = GetParentKey();

            UdfDefinitionList udfList = udfAccess.ReadUdfDefinitionListForKeyFields(parentKey);

            UdfDefinitionList dfList = dfAccess.ReadUdfDefinitionList(parentKey);

            ArrayList readyList = new ArrayList();

            // Every key-field definition is kept, while detail fields must first pass
            // CanShowThisUDF.
            foreach (UdfDefinition udf in udfList) {
                readyList.Add(udf);
            }

            foreach (UdfDefinition udf in dfList) {
              if (CanShowThisUDF(udf)) {
                readyList.Add(udf);
              }
            }
            
            
            // Both sources are merged and ordered by UDFComparer, then copied into a typed list
            // and cached.
            readyList.Sort(new UDFComparer());

            UdfList = new UdfDefinitionList();

            foreach (UdfDefinition udf in readyList) {
                UdfList.Add(udf);
            }

            Session[SessionID] = UdfList;
        }

        private bool CanShowThisUDF(UdfDefinition udf) {
          int udfTypeId = udf.TypeId;
          bool can = true;

          // Any type id above 59999 is hidden, and so are the six listed ids. For example, 60000
          // is hidden, while 59899 is shown.
          if (udfTypeId > 59999
            || udfTypeId == 58850
            || udfTypeId == 58851
            || udfTypeId == 58852
            || udfTypeId == 58853
            || udfTypeId == 59900
            || udfTypeId == 59950
            ) {
            can = false;
          }
          return can;
        }

        private string GetParentKey() {
            return GetParentKeyByEntryType(Type);
        }

        /// <summary>
        /// The lead and non-lead variants of an entry type resolve to the same parent key, and
        /// Campaign uses AutomatedCampaign. Any other value throws InvalidEntryTypeException.
        /// </summary>
        public static string GetParentKeyByEntryType(EntryTypeEnum EntryType) {
            string button;
            switch (EntryType) {
                case EntryTypeEnum.CompanyLead: {
                        button = new Company().Key;     
                        break;
                    }
                case EntryTypeEnum.Company: {
                        button = new Company().Key;
                        break;
                    }
                case EntryTypeEnum.IndividualLead: {
                        button = new Individual().Key;
                        break;
                    }
                case EntryTypeEnum.Individual: {
                        button = new Individual().Key;
                        break;
                    }
                case EntryTypeEnum.ContactLead: {
                        button = new Contact().Key;
                        break;
                    }
                case EntryTypeEnum.Contact: {
                        button = new Contact().Key;
                        break;
                    }
                case EntryTypeEnum.Opportunity: {
                        button = new Opportunity().Key;
                        break;
                    }
                case EntryTypeEnum.Campaign: {
                        button = new AutomatedCampaign().Key;
                        break;
                    }
                case EntryTypeEnum.CSCase: {
                        button = new CSCase().Key;
                        break;
                    }
                default: throw new InvalidEntryTypeException();
            }
            return button;
        }

        /// <summary>
        /// Drops the whole shared table, which clears the assigned fields of every key field list
        /// in this session at once.
        /// </summary>
        public static void ClearAssignedFields(System.Web.SessionState.HttpSessionState Session) {
            Session.Remove(AssignedFieldsSessionID);
        }

        /// <summary>
        /// KeyFieldListKey must be set, because a Hashtable rejects a null key. The key is also
        /// saved to the session so that ReadList can restore it.
        /// </summary>
        public void SetAssignedFields(UdfDefinitionList AssignedFields) {
            InitAssignedFieldsHash();
            Session[SessionID + "Key"] = KeyFieldListKey;
            AssignedFieldsHash[KeyFieldListKey] = AssignedFields;
            Session[AssignedFieldsSessionID] = AssignedFieldsHash;
        }

        private void InitAssignedFieldsHash() {
            // Taken from the session on every call, so all instances share one table.
            if (Session[AssignedFieldsSessionID] == null) {
                Session[AssignedFieldsSessionID] = new Hashtable();
            }
            AssignedFieldsHash = (Hashtable)Session[AssignedFieldsSessionID];
        }

        public UdfDefinitionList GetAssignedFields() {
            InitAssignedFieldsHash();
            // Returns the stored list object itself, so changes to it reach the shared table. An
            // unset or unknown key yields a new empty list that is not stored.
            if (KeyFieldListKey != null && AssignedFieldsHash.ContainsKey(KeyFieldListKey)) {
                return (UdfDefinitionList)AssignedFieldsHash[KeyFieldListKey];
            } else {
                return new UdfDefinitionList();
            }
        }

        public void AddToAssignedFields(string UdfKey) {
            InitAssignedFieldsHash();
            UdfDefinitionList currentAssignedList = GetAssignedFields();
            // The count is compared for equality with the cap, so a list that already holds 8
            // fields throws before anything is added.
            if (currentAssignedList.Count == MAX_KEY_FIELD_COUNT_PER_LIST) {
                throw new KeyFieldListIsFullException(MAX_KEY_FIELD_COUNT_PER_LIST);
            }
            // Looks the key up in UdfList, which ReadList must have filled. An unknown key adds
            // nothing, and a key that is already assigned is added again.
            foreach (UdfDefinition udf in UdfList) {
                if (udf.Key == UdfKey) {
                    currentAssignedList.Add(udf);
                    break;
                }
            }
            // Saving runs even when nothing was added, and it also records KeyFieldListKey in the
            // session.
            SetAssignedFields(currentAssignedList);
        }

        public void RemoveFromAssignedFields(string UdfKey) {
            InitAssignedFieldsHash();
            UdfDefinitionList currentAssignedList = GetAssignedFields();
            // Only the first entry with a matching key is removed, and a missing key leaves the
            // list unchanged.
            for (int i = 0; i < currentAssignedList.Count; i++) {
                if (currentAssignedList[i].Key == UdfKey) {
                    currentAssignedList.Remove(i);
                    break;
                }
            }
            SetAssignedFields(currentAssignedList);
        }
    }
}
