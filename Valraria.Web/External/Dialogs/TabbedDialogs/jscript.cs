using System;
using System.Web.UI;

namespace Valraria.External.Dialogs.TabbedDialogs
{
	/// <summary>
	/// Writes client-side dialog scripts into a page.
	/// </summary>
	public class jscript
	{
		public jscript() { }

		// Open a dialog window.
		public static void openDialog( Page page, string Url, int Width, int Height )
		{
			// The URL is escaped, but Width and Height are written as raw numbers.
			OutputScript( page, String.Format( "openDialog(\"{0}\", {1}, {2})", EncodeString( Url ), Width, Height ) );
		}

		// Perform some actions after the dialog window is closed.
		public static void openDialogAndThen( Page page, string Url, int Width, int Height, string ThenCode )
		{
			// ThenCode is inserted unescaped as script and can read dlgResult.
			OutputScript( page, String.Format( "var dlgResult=openDialog(\"{0}\", {1}, {2}); {3};", EncodeString( Url ), Width, Height, ThenCode ) );
		}

		// Close a dialog window.
		public static void closeDialog( Page page )
		{
			OutputScript( page, "window.close();" );
		}

		// Show a message.
		public static void alert( Page page, string message )
		{
			// Get rid of line breaks.
			message = message.Replace( "\r\n", " " );
			message = message.Replace( "\n", " " );

			// Escape the message for a script string literal.
			message = EncodeString( message );

			OutputScript( page, "alert(\"" + message + "\");" );
		}

		// Close a dialog window and set the dialog result.
		public static void closeDialog( Page page, string result )
		{
			OutputScript( page, String.Format( "window.returnValue=\"{0}\";window.close();", EncodeString( result ) ) );
		}

		// Escape a value for use inside a double-quoted script string literal.
		private static string EncodeString( string s )
		{
			if ( s == null )
				return "";
			return s.Replace( "\\", "\\\\" )
				.Replace( "\"", "\\\"" )
				.Replace( "'", "\\'" )
				.Replace( "\r", "\\r" )
				.Replace( "\n", "\\n" )
				.Replace( "\u2028", "\\u2028" )
				.Replace( "\u2029", "\\u2029" )
				.Replace( "<", "\\u003c" )
				.Replace( ">", "\\u003e" )
				.Replace( "&", "\\u0026" );
		}

		// Output a chunk of HTML.
		static void Output( Page page, string s )
		{
			// Appends to the end of the page's control tree, so scripts run in the order they were
			// added.
			page.Controls.Add( new LiteralControl( s ) );
		}

		// Output a chunk of script.
		static void OutputScript( Page page, string s )
		{
			Output( page, "<script>" + s + "</script>" );
		}

		public static void Script( Page page, string s )
		{
			OutputScript( page, s );
		}
	}
}
