/*
 * Orders appointments by their DateTime text, parsed with DateTime.Parse in the current culture
 * and compared by ticks. Any argument that is not an Appointment makes the cast throw.
 */
namespace Valraria.Wireless.Content.Calendar
{
    public class AppointmentComparer : System.Collections.IComparer 
    {
        public int Compare(object x, object y)
        {
            Valraria.Data.Appointment a = (Valraria.Data.Appointment)x;
            Valraria.Data.Appointment b = (Valraria.Data.Appointment)y;
            System.DateTime dateA = System.DateTime.Parse(a.DateTime.Value);
            System.DateTime dateB = System.DateTime.Parse(b.DateTime.Value);
            return System.Collections.Comparer.DefaultInvariant.Compare(dateA.Ticks, dateB.Ticks);
        }
    }
}
