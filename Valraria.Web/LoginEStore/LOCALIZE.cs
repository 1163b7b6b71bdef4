/*
 * Holds the user-facing text as compile-time constants for login failures, password reminders,
 * account form validation, account-type labels and the account page modes. Because they are const,
 * other assemblies copy the values into their own code when compiled, so editing a string takes
 * effect there only after those assemblies are rebuilt.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace LoginEStore
{
	public class LOCALIZE
	{
		public const string ERR_WORKSPACE_MISSING = "Target address book is not in the address book list.";

		/// <summary>
		/// The wording does not say whether the ID or the password was wrong, so one message covers
		/// both cases.
		/// </summary>
		public const string ERR_GENERIC_LOGIN = "Failed to login to the portal due to an incorrect User ID or Password.";
		public const string ERR_LOGIN_DISABLED = "Given User ID is disabled in this portal. Please see your Administrator for more details.";
		public const string ERR_LOGIN_EXISTS = "Login already exists";
		public const string ERR_LOGIN_RESOLVE = "Unable to resolve Login, possible database corruption";
		
		/// <summary>
		/// Shown when the two entered passwords do not match.
		/// </summary>
		public const string ERR_DIFFERENT_PWD = "Different passwords";
		
		/// <summary>
		/// Messages for the password reminder: no matching login, or an empty required field.
		/// </summary>
		public const string ERR_REMIND_BAD_ID_OR_SOMETHING = "Login not found";
		public const string ERR_REMIND_MANDATORY_FIELD = "Some value is empty";

		/// <summary>
		/// One message for each required registration field, from name and address through to user
		/// name and password.
		/// </summary>
		public const string ERR_MANDATORY_FIRST_NAME = "First name required";
		public const string ERR_MANDATORY_LAST_NAME = "Last name required";
		public const string ERR_MANDATORY_COMPANY = "Company name required";
		public const string ERR_MANDATORY_ADDRESS1 = "Address required";
		public const string ERR_MANDATORY_CITY = "City required";
		public const string ERR_MANDATORY_STATE = "State required";
		public const string ERR_MANDATORY_COUNTRY = "Country required";
		public const string ERR_MANDATORY_ZIP = "Zip/postal code required";
		public const string ERR_MANDATORY_PHONE = "Phone required";
		public const string ERR_MANDATORY_EMAIL = "Email required";
		public const string ERR_MANDATORY_USERID = "User name required";
		public const string ERR_MANDATORY_USERPWD = "Password required";
		
		/// <summary>
		/// Display labels for the two kinds of account holder.
		/// </summary>
		public const string USR_TYPE_COMPANY = "Company (Business)";
		public const string USR_TYPE_INDIVIDUAL = "Individual (Personal)";
		
		/// <summary>
		/// Captions for the account page when creating a new account versus editing an existing
		/// one.
		/// </summary>
		public const string CREATE_ACCOUNT = "Create Account";
		public const string EDIT_INFO = "Edit Info";
	}
}
