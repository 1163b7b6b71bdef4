/*
 * Records the earlier state of user-defined fields in session and later writes it back to undo
 * edits. Store appends one entry per call, Rollback writes every entry back in the order stored,
 * and Clear drops the list; Rollback itself leaves the list in session.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using Valraria;
using Valraria.Data;

namespace Valraria.Employee
{
	public class UdfRollback
	{
		private const String SESSION_VAR = "UdfsToRollback";

		public static void Store( HttpSessionState Session, MxField udfField )
		{
			ArrayList al;
			if ( Session[SESSION_VAR] == null )
			{
				al = new ArrayList();
			}
			else
			{
				al = (ArrayList) Session[SESSION_VAR];
			}
			al.Add( new UdfRollbackState( udfField ) );
			// Adding the list back puts a newly created list into session; for an existing list it
			// only replaces the entry with itself.
			Session.Add(SESSION_VAR, al);
		}

		public static void Clear( HttpSessionState Session )
		{
			if ( Session[SESSION_VAR] != null )
			{
				Session.Remove( SESSION_VAR );
			}
		}

		public static void Rollback( HttpSessionState Session, UdfAccess eUdfAccess, String ParentKey )
		{
			if ( Session[SESSION_VAR] == null )
			{
				return;
			}
			ArrayList al = (ArrayList)Session[SESSION_VAR];
			for ( int i = 0; i < al.Count; i++ )
			{
				UdfRollbackState urs = (UdfRollbackState) al[i];
				// Entries are applied in insertion order, so if one field was stored twice, the
				// later entry's old value is written last.
				if ( urs.oldValue.IsEmpty )
				{
					// item was not orignally there
					// just delete it
					eUdfAccess.Delete( urs.oldValue, ParentKey );
				}
				else
				{
					// puts it back to the state it was in
					// pass in the old value
					eUdfAccess.Update( urs.oldValue, ParentKey );
				}
			}
		}
	}

	public class UdfRollbackState
	{
		public MxField oldValue;

		public UdfRollbackState( MxField oldV )
		{
			oldValue = oldV;
		}
    }
}
