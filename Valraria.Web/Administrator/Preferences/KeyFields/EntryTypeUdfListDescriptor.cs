/*
 * Pairs an entry type with a session slot name, so that EntryTypeUdfList's second constructor can
 * rebuild a list bound to that same slot.
 */
using System;
using Valraria.Data;
using System.Web.SessionState;
using Valraria.Administrator.Comparers;

namespace Valraria.Administrator.Preferences.KeyFields {
    public class EntryTypeUdfListDescriptor {
      public EntryTypeEnum Type;
      public string SessionID;

      public EntryTypeUdfListDescriptor(EntryTypeEnum type, string sessionID) {
          Type = type;
          SessionID = sessionID;
      }
    }
}
