/*
 * Checks that a page's session holds a usable login string before work that needs it, and defines
 * a DSN and a database name as constants.
 */
using System;
using	System.Data;
using  System.Data.Odbc;
using Valraria.Administrator;

namespace Valraria.Employee
{
	public class UserAccess
	{
		#region Constants
				private const string MA_DSN_STRING = "DSN=MAS_EsconaTutorial";
				public const string DATABASE_NAME = "EsconaTutorial";	
		#endregion

		public UserAccess()
		{
		}


		/// <summary>
		/// Returns the current login string, or throws UnauthorizedAccessException, with a localized
		/// message when the session holds a string resource manager.
		/// </summary>
		public static string CheckLogin(System.Web.UI.Page p)
		{
			Valraria.Administrator.StrResourceMgr srm = (Valraria.Administrator.StrResourceMgr)p.Session["StringResourceManager"];

			// A new session fails first even if it already holds a login string; next a missing
			// string, then an empty one, each with its own message key.
			if (p.Session.IsNewSession)
			{				
				throw new System.UnauthorizedAccessException(srm == null ? null : srm.GetString(-1, "MSG_EXP_NEW_SESSION_LOGIN_AGAIN"));
			}
			else
			{
				if(p.Session["loginString"] == null)
				{
					throw new System.UnauthorizedAccessException(srm == null ? null : srm.GetString(-1, "MSG_EXP_STRING_NULL_LOGIN_AGAIN"));
				}
				else
				{
					// Only an exactly empty string is rejected; whitespace passes.
					if(p.Session["loginString"].ToString().CompareTo("")==0)
					{
						throw new System.UnauthorizedAccessException(srm == null ? null : srm.GetString(-1, "MSG_EXP_STRING_EMPTY_LOGIN_AGAIN"));

					}					
				}
			}
			return p.Session["loginString"].ToString();
		}		
	}
}
