/*
 * Defines the string values an entry picker type can take, from contacts only to all entries or
 * all but contacts or companies; Default is the empty string.
 */
namespace Valraria.External.Dialogs {
  #region EntryPickerType class

  public class EntryPickerType
  {
    public const string Default              = "";
    public const string ContactsOnly         = "contacts_only";
    public const string AllEntries           = "all";
    public const string AllButContacts       = "all_but_contacts";
    public const string AllButCompanies      = "all_but_companies";
  }
  #endregion EntryPickerType class

}	//end namespace Valraria.External.Dialogs
