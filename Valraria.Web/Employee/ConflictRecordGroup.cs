/*
 * Collects the conflict records that belong to one appointment key and renders them as a warning
 * that names every attendee. Records enter only through AddConflict. The message methods take the
 * date from the last record and the activity text from the first. They therefore need at least one
 * record, because Records[0] throws on an empty list.
 */
using System;
using System.Web;
using System.Collections;

namespace Valraria.Employee
{
    public class ConflictRecordGroup
    {
        private string Key;
        private ArrayList Records;

        public ConflictRecordGroup(String key)
        {
            Key = key;
            Records = new ArrayList();
        }

        public void AddConflict(ConflictRecord cr)
        {
            // A record whose key neither matches exactly nor counts as the same appointment is
            // silently dropped.
            if (cr.ConflictAppointmentKey.CompareTo(Key) == 0 || Valraria.Data.AppointmentAccess.IsTheSameAppointment(cr.ConflictAppointmentKey, Key)) //they're the same, or CR is a dup
                Records.Add(cr);
        }

        public string GetCCMessage()
        {
            return GetCCMessage(false);
        }

        public string GetCCMessage(bool escape)
        {
            string list = string.Empty;
            string date = string.Empty;

            foreach (ConflictRecord cr in Records)
            {
                date = cr.DateString;
                list = list + cr.AttendeeName + ", ";
            }

            // Trims the trailing separator; for example, "Ann, Bob, " becomes "Ann, Bob".
            if (list.Length > 0)
                list = list.Substring(0, list.Length - 2); //get rid of end chars. we assume 2 because our seperator is ", "

            string yes = string.Format("This appointment conflicts with another ({2}) appointment on {0} for:\n{1}", date, list, ((ConflictRecord)Records[0]).ActivityText);
            // ToJson asks for this form, which turns each newline into the two characters
            // backslash and n.
            if (escape)
                yes = yes.Replace("\n", "\\n");

            return yes;
        }

        public string GetCCMessageForTabbedDialog()
        {
            string list = string.Empty;
            string date = string.Empty;

            foreach (ConflictRecord cr in Records)
            {
                date = cr.DateString;
                // Names and activity text are HTML-encoded because the result is markup, while the
                // date is inserted as is.
                list = list + HttpUtility.HtmlEncode(cr.AttendeeName) + "<br />";
            }

            if (list.Length > 0)
                list = list.Substring(0, list.Length - "<br />".Length);

            return string.Format("This appointment conflicts with another ({2}) appointment on {0} for:<br />{1}", date, list, HttpUtility.HtmlEncode(((ConflictRecord)Records[0]).ActivityText));
        }


        public jsonObject ToJson()
        {
            jsonObject root = new jsonObject();

            root.AddAttribute("message", GetCCMessage(true));

            return root;
        }
    }
}
