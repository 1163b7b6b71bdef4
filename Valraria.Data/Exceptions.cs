/*
 * Defines the errors the data engine throws, all derived from MxException. MxException keeps an
 * optional detail string beside its message. It lets AddressBookMaster.AlternateExceptionString
 * supply replacement text chosen by the runtime type's name. The subclasses only pass a message,
 * and two of them also pass a detail. Callers therefore tell failures apart by exception type, and
 * read ErrorDetail only where a detail is passed.
 */
using System;

namespace Valraria.Data
{
	/// <summary>An error of the data engine, with a message for the user and a detail code.</summary>
	[Serializable]
	public class MxException : Exception
	{
		/// <summary>
		/// Never null: it starts as "", and the two-argument constructor turns a null detail into
		/// "".
		/// </summary>
		private string errorDetail = "";
		/// <summary>
		/// The message is "" unless a replacement text exists for the type.
		/// </summary>
		public MxException() : this("") { }
		public MxException(string errorMessage) : base(errorMessage) { }
		public MxException(string errorMessage, string errorDetail) : base(errorMessage) { this.errorDetail = errorDetail ?? ""; }
		public string ErrorMessage { get { return Message; } }
		public string ErrorDetail { get { return errorDetail; } }
		/// <summary>
		/// The lookup uses the runtime type's simple name, so each subclass can get its own
		/// replacement. When the lookup returns null, the constructor's text stands. ErrorMessage
		/// and ToString both read this property, so the three always agree.
		/// </summary>
		public override string Message { get { return AddressBookMaster.AlternateExceptionString(GetType().Name) ?? base.Message; } }
		/// <summary>
		/// Gives only the message, with no type name, inner exception or stack trace.
		/// </summary>
		public override string ToString() { return Message; }
	}

	/// <summary>
	/// Each one-argument subclass leaves ErrorDetail as "", and its Message can still be replaced
	/// by the text for its own type name.
	/// </summary>
	[Serializable] public class MxDbServerRunningException : MxException { public MxDbServerRunningException(string m) : base(m) { } }
	[Serializable] public class MxSecurityEnabledException : MxException { public MxSecurityEnabledException(string m) : base(m) { } }
	/// <summary>The password must be changed; the detail holds the token for the change.</summary>
	[Serializable] public class MxDbPasswordPolicyException : MxException { public MxDbPasswordPolicyException(string m, string token) : base(m, token) { } }
	[Serializable] public class MxValidPasswordPolicyTokenException : MxException { public MxValidPasswordPolicyTokenException(string m) : base(m) { } }
	[Serializable] public class MxNtAuthenticationException : MxException { public MxNtAuthenticationException(string m) : base(m) { } }
	[Serializable] public class MxLoginDisabledException : MxException { public MxLoginDisabledException(string m) : base(m) { } }
	/// <summary>The detail is NEW, OLD or SQLONLY.</summary>
	[Serializable] public class MxCompatibleDbVersionException : MxException { public MxCompatibleDbVersionException(string m, string detail) : base(m, detail) { } }
	/// <summary>
	/// The parameterless form supplies a default text, which a replacement text for
	/// MxLoginException still overrides.
	/// </summary>
	[Serializable] public class MxLoginException : MxException { public MxLoginException(string m) : base(m) { } public MxLoginException() : base("Invalid User ID or password.") { } }
	/// <summary>No address book is named for a login.</summary>
	[Serializable] public class MxLoginABException : MxException { public MxLoginABException() : base("No address book was given.") { } }
	[Serializable] public class MxNotLoggedInException : MxException { public MxNotLoggedInException(string m) : base(m) { } }
	[Serializable] public class MxRecordNotFoundException : MxException { public MxRecordNotFoundException(string m) : base(m) { } }
	[Serializable] public class MxAccessDeniedException : MxException { public MxAccessDeniedException(string m) : base(m) { } }
	[Serializable] public class MxValidationException : MxException { public MxValidationException(string m) : base(m) { } }
}

namespace Valraria.Data
{
	[Serializable] public class MxCheckLoginDbException : MxException { public MxCheckLoginDbException(string m) : base(m) { } }
	[Serializable] public class MxEmployDbException : MxException { public MxEmployDbException(string m) : base(m) { } }
	[Serializable] public class MxRemoveDbException : MxException { public MxRemoveDbException(string m) : base(m) { } }
	[Serializable] public class MxCreateDbException : MxException { public MxCreateDbException(string m) : base(m) { } }
	[Serializable] public class MxLoginWithoutAdminException : MxException { public MxLoginWithoutAdminException(string m) : base(m) { } }
	[Serializable] public class MxLoginBySAException : MxException { public MxLoginBySAException(string m) : base(m) { } }
	[Serializable] public class MxAdministratorRoleException : MxException { public MxAdministratorRoleException(string m) : base(m) { } }
}

namespace Valraria.Data
{
	/// <summary>The master configuration (master.db) could not be opened.</summary>
	[Serializable] public class MxMaConfigConnectionException : MxException { public MxMaConfigConnectionException(string m) : base(m) { } }
	/// <summary>The address book that a login names is not defined.</summary>
	[Serializable] public class MxLoginAddressBookDefinitionException : MxException { public MxLoginAddressBookDefinitionException(string m) : base(m) { } }
	// The customer portal's logins and forgotten-credential requests.
	[Serializable] public class MxExternalLoginRetrieveException : MxException { public MxExternalLoginRetrieveException(string m) : base(m) { } }
	[Serializable] public class MxExternalLoginCreateException : MxException { public MxExternalLoginCreateException(string m) : base(m) { } }
	[Serializable] public class MxExternalLoginResolveAbEntryException : MxException { public MxExternalLoginResolveAbEntryException(string m) : base(m) { } }
	[Serializable] public class MxExternalLoginUniqueIdException : MxException { public MxExternalLoginUniqueIdException(string m) : base(m) { } }
	[Serializable] public class MxExternalLoginCategoryRequirementException : MxException { public MxExternalLoginCategoryRequirementException(string m) : base(m) { } }
	[Serializable] public class MxForgottenCredentialMandatoryConfigurationException : MxException { public MxForgottenCredentialMandatoryConfigurationException(string m) : base(m) { } }
	[Serializable] public class MxForgottenCredentialMandatoryFieldsException : MxException { public MxForgottenCredentialMandatoryFieldsException(string m) : base(m) { } }
}
