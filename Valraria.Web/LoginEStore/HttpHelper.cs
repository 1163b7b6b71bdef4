/*
 * Builds an HTML page whose hidden form posts itself on load to MaEmgrOrder.exe in the directory
 * held by the saved "CGIDIR" value. RedirectBackToEstore expects Session["SavedParams"] to already
 * hold a NameValueCollection of the original CGI parameters. It re-emits each saved parameter as a
 * hidden input, then calls WriteOurParam to append fields read from the user's session profile.
 * Every name and value is HTML-attribute-encoded before being written straight to the response.
 */
using System;
using System.Web;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.SessionState;

namespace LoginEStore
{
	public class HttpHelper
	{
		/// <summary>
		/// Reads one session entry and writes it as a hidden input named sName; a missing entry
		/// becomes an empty value, since Convert.ToString of null gives an empty string.
		/// </summary>
		protected static void WriteOurParam(Page caller, string sName, string sValueIndex)
		{
			string sOutput = String.Format("<INPUT TYPE=\"hidden\" NAME=\"{0}\" VALUE=\"{1}\">\r\n", HttpUtility.HtmlAttributeEncode(sName), HttpUtility.HtmlAttributeEncode(Convert.ToString(caller.Session[sValueIndex])));
			caller.Response.Write(sOutput);
		}

		public static void RedirectBackToEstore(Page caller)
		{
			NameValueCollection original = (NameValueCollection)caller.Session["SavedParams"];
			string sOutput;
			// CGIDIR is used as a plain prefix, so it needs its trailing separator: "/cgi-bin/"
			// yields "/cgi-bin/MaEmgrOrder.exe".
			string sPostTo = String.Format("<FORM NAME=\"SPISAPIForm\" METHOD=\"POST\" ACTION=\"{0}MaEmgrOrder.exe\">\r\n", HttpUtility.HtmlAttributeEncode(original["CGIDIR"]));

			// output header
			caller.Response.Write("<HTML>\r\n");
			// The onload submit sends the form with no user action, which is what makes this page
			// a redirect.
			caller.Response.Write("<BODY ONLOAD=\"document.SPISAPIForm.submit()\">\r\n");

			// Post routing
			caller.Response.Write(sPostTo);

			// repost original CGI parameters
			string sParamValue;
			// A key saved with several values comes back comma-joined from the indexer, e.g. "a"
			// and "b" are posted as "a,b".
			foreach (string key in original.AllKeys)
			{
				sParamValue = original[key];
				// special condition
				if (key.CompareTo("FileID") == 0) 
				{
					// trim FileID
					// for some reason, this one has lots of spaces appended, which breaks other logic down the line
					sParamValue = sParamValue.Trim();
				}
				// Encoding keeps quotes or angle brackets in a value from ending the attribute
				// early.
				sOutput = String.Format("<INPUT TYPE=\"hidden\" NAME=\"{0}\" VALUE=\"{1}\">\r\n", HttpUtility.HtmlAttributeEncode(key), HttpUtility.HtmlAttributeEncode(sParamValue));
				caller.Response.Write(sOutput);
			}

			// append our parameters
			WriteOurParam(caller, "ClientID", "UserClientId");
			// Most session fields feed both a bill-to and a ship-to input, so the user's one
			// profile fills both addresses.
			WriteOurParam(caller, "ContactNumber", "UserContactNum");
			WriteOurParam(caller, "Ecom_BillTo_Postal_Name_First", "UserFirstName");
			WriteOurParam(caller, "Ecom_ShipTo_Postal_Name_First", "UserFirstName");
			WriteOurParam(caller, "Ecom_BillTo_Postal_Name_Last", "UserLastName");
			WriteOurParam(caller, "Ecom_ShipTo_Postal_Name_Last", "UserLastName");

			WriteOurParam(caller, "Shopper_BillTo_CompanyName", "UserCompany");
			WriteOurParam(caller, "Shopper_ShipTo_CompanyName", "UserCompany");

			WriteOurParam(caller, "Ecom_BillTo_Postal_Street_Line1", "UserAddr1");
			WriteOurParam(caller, "Ecom_ShipTo_Postal_Street_Line1", "UserAddr1");

			WriteOurParam(caller, "Ecom_BillTo_Postal_Street_Line2", "UserAddr2");
			WriteOurParam(caller, "Ecom_ShipTo_Postal_Street_Line2", "UserAddr2");

			WriteOurParam(caller, "Ecom_BillTo_Postal_City", "UserCity");
			WriteOurParam(caller, "Ecom_ShipTo_Postal_City", "UserCity");
			
			WriteOurParam(caller, "Ecom_BillTo_Postal_StateProv", "UserState");
			WriteOurParam(caller, "Ecom_ShipTo_Postal_StateProv", "UserState");

			WriteOurParam(caller, "Ecom_BillTo_Postal_PostalCode", "UserZip");
			WriteOurParam(caller, "Ecom_ShipTo_Postal_PostalCode", "UserZip");

			// The same UserCountry value is posted as both a bill-to country name and a ship-to
			// country code.
			WriteOurParam(caller, "Shopper_BillTo_Postal_CountryName", "UserCountry");
			WriteOurParam(caller, "Ecom_ShipTo_Postal_CountryCode", "UserCountry");

			WriteOurParam(caller, "Ecom_BillTo_Telecom_Phone_Number", "UserPhone");
			WriteOurParam(caller, "Ecom_ShipTo_Telecom_Phone_Number", "UserPhone");
			// Fax and email have only bill-to inputs.
			WriteOurParam(caller, "Ecom_BillTo_Telecom_Fax_Number", "UserFax");

			WriteOurParam(caller, "Ecom_BillTo_Online_Email", "UserEmail");

			// don't forget to close
			caller.Response.Write("</FORM>\r\n</BODY>\r\n</HTML>\r\n");
		}
	}
}
