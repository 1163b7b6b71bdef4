/*
 * Builds search expressions as prefix calls such as AND(x,y) or EQ("field","value"), and stores
 * the last search text for each logged-in user in the session and a cookie. The comparison helpers
 * quote their operands, while AND and OR combine already built expressions without quoting them.
 * FakeListKeyword and OptimizeLIST rewrite LIST(...) forms into KEY calls joined by OR.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using Valraria;

namespace Valraria.External
{
	/// <summary>
	/// Builds search expressions and remembers the last search.
	/// </summary>
	public class Search
	{
		public Search()
		{
		}

		private const string CookiesName = "EMPPCookies";

		/// <summary>
		/// Needs a User stored under loggedInUser in the session. The cookie value's key includes
		/// that user's id, and the cookie expires one year from today.
		/// </summary>
		public static void SaveLastSearch( Page parent, string SearchString )
		{
			HttpSessionState session = parent.Session;
			HttpResponse response = parent.Response;

			string cookiesKey = "lastAbEntryList_" + (( Valraria.Data.User )session[ "loggedInUser" ]).UserId.Value;
			HttpCookie cookies = response.Cookies[CookiesName];
			cookies.Expires = DateTime.Today.AddYears( 1 );
			cookies.Path = "";
			cookies[ cookiesKey ] = SearchString;

			session.Add( "lastSearchTextInSession", SearchString );
		}

		/// <summary>
		/// The session value wins over the cookie; with neither set, an empty string is returned.
		/// </summary>
		public static string LoadLastSearch( Page parent )
		{
			HttpSessionState session = parent.Session;

			//try session variable first - moot when no-cookies ...
			if ( session[ "lastSearchTextInSession" ] != null )
				return session[ "lastSearchTextInSession" ].ToString();


			string cookiesKey = "lastAbEntryList_" + (( Valraria.Data.User )session[ "loggedInUser" ]).UserId.Value;

			HttpCookie cookies = parent.Request.Cookies[CookiesName];
			if ( cookies != null && cookies[ cookiesKey ] != null )
				return cookies[ cookiesKey ].ToString();

			return "";
		}

		/// <summary>
		/// An empty side returns the other side unchanged, so combining an empty string with e
		/// gives just e, and two empty sides give an empty string.
		/// </summary>
		public static string AND( string a, string b )
		{
			if ( a.Length == 0 )
				return b;
			if ( b.Length == 0 )
				return a;
			return Operation( "AND", a, b, false );
		}

		public static string OR( string a, string b )
		{
			if ( a.Length == 0 )
				return b;
			if ( b.Length == 0 )
				return a;
			return Operation( "OR", a, b, false );
		}

		public static string EQ( string a, string b )
		{
			return Operation( "EQ", a, b, true );
		}

		public static string NEQ( string a, string b )
		{
			return Operation( "NEQ", a, b, true );
		}

		public static string LIKE( string a, object b )
		{
			// Quote strips double quotes before wrapping, so quoting again inside Operation gives
			// the same text: x becomes "x" both times.
			b = Quote( b );
			return Operation( "LIKE", a, b, true );
		}

		public static string KEY( string a )
		{
			return Operation( "KEY", a, true );
		}

		public static string RANGE( string field, string from, string to )
		{
			return Operation( "RANGE", field, from, to, true );
		}

		/// <summary>
		/// A null right operand becomes empty, so EQ("f", null) gives EQ("f","").
		/// </summary>
		static string Operation( string oper, string a, object oB, bool CanQuote )
		{
			if ( oB == null )
				oB = "";
			string b = oB.ToString();
			if ( CanQuote )
			{
				a = Quote( a );
				b = Quote( b );
			}

			return oper.ToUpper() + "(" + a + "," + b + ")";
		}

		static string Operation( string oper, string a, object oB, object oC, bool CanQuote )
		{
			if ( oB == null )
				oB = "";
			string b = oB.ToString();
			if ( oC == null )
				oC = "";
			string c = oC.ToString();

			if ( CanQuote )
			{
				a = Quote( a );
				b = Quote( b );
				c = Quote( c );
			}

			return oper.ToUpper() + "(" + a + "," + b + "," + c + ")";
		}

		static string Operation( string oper, object oA, bool CanQuote )
		{
			if ( oA == null )
				oA = "";
			string a = oA.ToString();
			if ( CanQuote )
			{
				a = Quote( a );
			}

			return oper.ToUpper() + "(" + a + ")";
		}

		/// <summary>
		/// Double quotes inside the value are removed rather than escaped, so a"b becomes "ab".
		/// </summary>
		static string Quote( object oA )
		{
			if ( oA == null )
				oA = "";
			string a = oA.ToString().Replace( "\"", "" );
			return "\"" + a + "\"";
		}

		/// <summary>
		/// Only indexes 0, 2 and 3 produce a filter. Index 1, any other index, a null list or no
		/// selection all give an empty string.
		/// </summary>
		public static string GetLeadsSearchString( RadioButtonList rbList, string UserID )
		{
			string s = "";
			if ( rbList == null || rbList.SelectedIndex < 0 )
				return "";

			switch ( rbList.SelectedIndex )
			{
				case 0:
					s = EQ( "LeadStatus", "0" );
					break;
				case 2:
					s = EQ( "LeadStatus", "1" );
					break;
				case 3:
					s = AND( EQ( "LeadStatus", "1" ), EQ( "AccountManager", UserID ) );
					break;
			}

			return s;
		}

		/// <summary>
		/// Rewrites only the first LIST occurrence and drops the spaces in its items: x LIST(a, b)
		/// y becomes x OR(KEY("a"),KEY("b")) y, and a single item becomes a bare KEY call.
		/// </summary>
		public static string FakeListKeyword( string searchString )
		{
			int index = -1;
			int index2 = -1;
			string str, tmpStr = "";
			if ( searchString == null )
				return "";
			if ( ( index = searchString.IndexOf( "LIST" ) ) == -1 )
				return searchString;

			index = searchString.IndexOf( "(", index ) + 1;
			index2 = searchString.IndexOf( ")", index );
			str = searchString.Substring( index, index2 - index );
			str = str.Replace( " ", "" );

			string[] items = str.Split( ',' );
			if ( items.Length == 0 )
				return "";
			string before = searchString.Substring( 0, searchString.IndexOf( "LIST" ) ), after = searchString.Substring( index2 + 1 );
			if ( items.Length == 1 )
				return before + KEY( items[ 0 ] ) + after;
			else
			{
				tmpStr = "OR(";
				for ( int i = 0; i < items.Length; i++ )
				{
					tmpStr += KEY( items[ i ] );
					if ( i < items.Length - 1 )
						tmpStr += ",";
				}

				tmpStr += ")";
				return before + tmpStr + after;
			}
		}

		/// <summary>
		/// Applies only when the text starts with LIST( in any letter case, and treats the last
		/// character as the closing bracket. Lists of 1 to 20 items become OR(KEY(...),...), so
		/// LIST(1, 2) gives OR(KEY("1"),KEY("2")), while longer lists come back unchanged.
		/// </summary>
		public static string OptimizeLIST( string OriginalString )
		{
			if ( !OriginalString.ToUpper().StartsWith( "LIST(" ) )
				return OriginalString;

			string tmp = OriginalString.Substring( 5, OriginalString.Length - 5 - 1 );
			try
			{
				string[] split = tmp.Split( new char[] { ',' } );
				if ( split.Length > 0 && split.Length < 21 )
				{
					OriginalString = "OR(";
					string str = "";
					foreach ( string s in split )
						str += "," + KEY( s.Trim() );
					OriginalString += str.Substring( 1 ) + ")";
				}
			}
			catch
			{
			}

			return OriginalString;
		}
	}
}
