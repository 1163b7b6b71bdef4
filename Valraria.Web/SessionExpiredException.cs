using System;
using System.Web;

/// <summary>
/// Summary description for SessionExpiredException
/// </summary>
public class SessionExpiredException : Exception
{
	/// <summary>
	/// Carries no message; the type alone tells callers the session data was unusable.
	/// </summary>
	public SessionExpiredException()
	{		
	}
}
