/*
 * Holds per-entry counts of related items, such as notes, tasks and opportunities, together with
 * the name of the parent type.
 */
using Valraria.Data;

namespace Valraria.Wireless
{
    public class EntryCounts
    {
        public int AppointmentCount = 0;

        public int NoteCount = 0;

        public int DocumentCount = 0;

        public int UDFNonEmptyCount = 0;

        public int TaskCount = 0;

        public int CSCaseCount = 0;

        public int OpportunityCount = 0;
        
        public string ParentTypeName;

        /// <summary>
        /// Zeroes every counter except AppointmentCount and leaves ParentTypeName unchanged.
        /// </summary>
        public void Reset()
        {
            NoteCount = 0;
            DocumentCount = 0;
            UDFNonEmptyCount = 0;
            TaskCount = 0;
            CSCaseCount = 0;
            OpportunityCount = 0;
        }
    }
}
