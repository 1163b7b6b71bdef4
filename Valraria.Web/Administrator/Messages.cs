/*
 * Holds the texts shown by the administrator login and database-setup screens, plus three short
 * code strings, as public string constants with no logic or state.
 */
using System.Web;

namespace Valraria.Administrator
{
  /// <summary>
  /// Being const, each value is copied into every calling assembly at compile time, so editing a
  /// text here only takes effect in callers that are rebuilt.
  /// </summary>
  public class Messages
  {
    public const string ErrorMessageNoAddressBookSelected = "You have to select an address book to log in.";
    public const string ErrorMessageInvalidUserID = "Invalid User ID.";
    public const string ErrorMessageEnterPassword = "Please enter the password.";
    public const string ErrorMessageDBServerUnavailable = "The database server is not available. The Administrator may be performing maintenance.  Try again later.";
    public const string ErrorMessageLoginNotAdministrator = "This user is not an Administrator.";
    public const string ErrorMessageVersionTooNew = "The selected Address Book has been upgraded for a newer version of the software. Access from this site is no longer possible.";
    public const string ErrorMessageVersionTooOld = "The selected Address Book is for an older version of the software. Access from this site is not possible until the Address Book is upgraded.";
    public const string ErrorMessageNonSQL = "The selected Address Book is not stored in Microsoft SQL. Access from this site is not possible.";
    public const string ErrorMessageIncompatible = "The selected Address Book is not compatible with the software. Access from this site is not possible.";

    /// <summary>
    /// These are short code values rather than display texts, and each of the three differs from
    /// the other two.
    /// </summary>
    public const string IncompatibleNew = "NEW";
    public const string IncompatibleOld = "OLD";
    public const string IncompatibleSQL = "SQLONLY";

		/// <summary>
		/// This and the later entries with a {0} placeholder must be filled in before display, for
		/// example with string.Format and a database or user name. Shown as they are, the braces
		/// appear literally.
		/// </summary>
		public const string ErrorMessageSysDBName = "The requested database name '{0}' is the system database.";
		/// <summary>
		/// This one ends in a question, so it reads as a confirmation prompt rather than a plain
		/// error.
		/// </summary>
		public const string ErrorMessageExistDBName = "The database '{0}' already exists. It may contain important data. A good backup is always recommended. Do you really want to replace this one with a new Valraria database?";
    public const string ErrorLoginFailed = "Login failed for user '{0}'.";
    public const string ErrorLoginABFailed = "Failed to logon to the Address Book due to an invalid User ID and/or password.";
    public const string ErrorLoginABNoAdmin = "{0} cannot logon as an/the Valraria Administrator.";
    public const string ErrorNoRightsToCreateAB = "You do not have enough rights to create new Valraria Address Book. You have to be a member of 'System Administrators' SQL Server Role or a member of 'Security Administrators' and 'Database Creators' SQL Server Roles in order to do so.";
    public const string ErrorSALogonAB = "SA can only logon as an/the Database Administrator.";
		public const string ErrorEmployNotValrariaDB = "The existing database '{0}' is not a Valraria database, so this database cannot be employed.";
		public const string ErrorEmployError = "Internal error, cannot employ '{0}' database.";
		public const string ErrorRemoveDB = "Cannot remove the existing database '{0}', check if the database is currently in use.";
		public const string ErrorCreateValrariaDB = "Cannot create Valraria database '{0}'.";
  }
}
