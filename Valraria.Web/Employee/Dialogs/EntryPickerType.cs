/*
 * Holds the string constants that name which kinds of entries an entry picker offers, from
 * contacts only to everything except companies.
 */
namespace Valraria.Employee.Dialogs
{
    public class EntryPickerType
    {
        public const string Default = "";
        public const string ContactsOnly = "contacts_only";
        public const string AllEntries = "all";
        public const string AllButContacts = "all_but_contacts";
        public const string AllButCompanies = "all_but_companies";
        public const string AllEntriesFromAppointment = "all_from_appointment";
    }
}
