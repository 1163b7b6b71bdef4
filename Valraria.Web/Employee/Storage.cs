/*
 * Gives typed access to session entries for the hotlist custom date range and the activity
 * filters. Each property reads or writes one fixed session key through the session taken by either
 * constructor, so all Storage instances on the same session see the same values.
 */
using System;
using System.Web;
using System.Web.SessionState;

namespace Valraria.Employee
{
	public class Storage
	{
		// default filter keys
		private const string hotlistCustomRangeStart_sessionid	= "hotlistCustomRangeStart_sessionId";
		private const string hotlistCustomRangeEnd_sessionid	= "hotlistCustomRangeEnd_sessionId";

		// "make my day" activities and hotlist filters keys
		private const string activityDateRangeFilter_sessionid	= "activityDateRangeFilter_sessionId";
		private const string activityOwnerFilter_sessionid		= "activityOwnerFilter_sessionId";
		private const string activityTextFilter_sessionid		= "activityTextFilter_sessionId";
		private const string activityShowDone_sessionid			= "activityShowDone_sessionId";

		private HttpSessionState Session;

		public Storage( HttpSessionState session )
		{
			Session = session;
		}

		public Storage( System.Web.UI.Page page )
		{
			// The page's session is captured at construction and used for the lifetime of this
			// object.
			Session = page.Session;
		}

        public string HotlistCustomRangeStart
		{
			get
			{
				// The as cast gives null when the key is unset or holds a value that is not a
				// string, so null means no value.
				return Session[hotlistCustomRangeStart_sessionid] as string;
			}

			set
			{
				// Session.Add replaces any value already stored under the key, so each set
				// overwrites the last one.
				Session.Add( hotlistCustomRangeStart_sessionid, value );
			}
		}

        public string HotlistCustomRangeEnd
		{
			get
			{
				return Session[hotlistCustomRangeEnd_sessionid] as string;
			}

			set
			{
				Session.Add( hotlistCustomRangeEnd_sessionid, value );
			}
		}

        public string ActivityDateRangeFilter
		{
			get
			{
				return Session[activityDateRangeFilter_sessionid] as string;
			}

			set
			{
				Session.Add( activityDateRangeFilter_sessionid, value );
			}
		}

        public string ActivityOwnerFilter
		{
			get
			{
				return Session[activityOwnerFilter_sessionid] as string;
			}

			set
			{
				Session.Add( activityOwnerFilter_sessionid, value );
			}
		}

		public string TextFilter
		{
			get
			{
				return Session[activityTextFilter_sessionid] as string;
			}

			set
			{
				Session.Add( activityTextFilter_sessionid, value );
			}
		}

		public bool ActivityShowDone
		{
			get
			{
				// An unset flag reads as false; a stored bool passes through Convert.ToBoolean
				// unchanged.
				if (Session[activityShowDone_sessionid] == null)
				{
					return false;
				}
				else
				{
					return Convert.ToBoolean(Session[activityShowDone_sessionid]);
				}
			}

			set
			{
				Session.Add( activityShowDone_sessionid, value );
			}
		}
	}
}
