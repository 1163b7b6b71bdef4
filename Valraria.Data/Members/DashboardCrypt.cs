namespace WebPCrypLib
{
	/// <summary>
	/// Turns the credential that AddressBookMaster.AnalyzeString hands out back into the one a login takes.
	/// The engine hands out the login's password digest, which its logins take as it is, so there is
	/// nothing to undo.
	/// </summary>
	public class CryptAxFoClass
	{
		public object MxDecrypt(string credential)
		{
			return credential;
		}
	}
}
