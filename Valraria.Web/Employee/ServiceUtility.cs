/*
 * Helps services produce XML merge data: it writes an XML string as the whole HTTP response and
 * builds MergeField elements. MergeFieldEncode and MergeFieldDecode form a pair. The encoder turns
 * every character other than an ASCII letter or digit into the marker schrx plus four hex digits,
 * and the decoder turns them back. EncodeXmlPropertyValue turns every character of a friendly name
 * into a numeric character reference before it is set as an attribute.
 */
using System;
using System.Globalization;
using System.Web;
using System.Xml;

namespace Valraria.Employee
{
	/// <summary>
	/// Commonly used functionality for services
	/// </summary>
	public class ServiceUtility
	{
		/// <summary>
		/// Writes an XML response with the content-disposition headers set to inline.
		/// </summary>
		/// <param name="response">The response to write to.</param>
		/// <param name="content">The content to write.</param>
		public static void WriteInlineXmlResponse(ref HttpResponse response, string content)
		{
			// Clearing content and headers first leaves only this XML and the headers set below in
			// the response.
			response.ClearContent();
			response.ClearHeaders();

			// The length is counted in bytes under the response's own encoding, so it matches what
			// Write sends for multibyte text.
			response.AddHeader("Content-Length", response.ContentEncoding.GetByteCount(content).ToString());
			response.AddHeader("content-disposition", "inline;filename=MergeData.xml");
			response.ContentType = "text/xml";
			response.Write(content);
			response.Flush();
		}

		/// <summary>
		/// Decodes merge field names since it's impossible to append only valid character
		/// in XML.
		/// </summary>
		/// <param name="s">The name to be decoded.</param>
		/// <returns>The decoded string.</returns>
		public static string MergeFieldDecode(string s)
		{
			string content = s;

			int index = content.IndexOf("schrx");
			while(-1 != index)
			{
				// The four hex digits after the five-letter marker occupy index+5 to index+8, so
				// decoding needs index+8 inside the string; otherwise the loop stops and the rest
				// is returned unchanged.
				if(index + 8 < content.Length)
				{
					string code = content.Substring(index + 5, 4);
					try 
					{
						// For example, schrx0020 becomes a space; Replace swaps every occurrence
						// of that same marker and code at once.
						char c = (char) Int16.Parse(code, NumberStyles.HexNumber);
						content = content.Replace("schrx" + code, c.ToString());
					}
					catch (Exception)
					{
						// A code that is not valid hex is removed together with its marker, so the
						// next search cannot find it again.
						content = content.Replace("schrx" + code, "");
					}

					index = content.IndexOf("schrx");
				}
				else
				{
					index = -1;
				}
			}

			return content;
		}

		/// <summary>
		/// Encodes a merge field name because it's impossible to have all valid characters
		/// appear in XML.
		/// </summary>
		/// <param name="s">The merge field name to be encoded.</param>
		/// <returns>The encoded name.</returns>
		public static string MergeFieldEncode(string s)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			foreach (char c in s.ToCharArray())
			{
				int myChar = (int) c;
				// Codes 48-57, 65-90 and 97-122 are the ASCII digits, upper-case letters and
				// lower-case letters, which are kept as they are.
				if(48 <= myChar && 57 >= myChar || 
					65 <= myChar && 90 >= myChar ||
					97 <= myChar && 122 >= myChar)
				{
					result.Append(c);
				}
				else
				{
					result.Append("schrx");
					// X4 writes four upper-case hex digits, so "First Name" becomes
					// "Firstschrx0020Name", which MergeFieldDecode turns back.
					result.AppendFormat("{0,0:X4}", myChar);
				}       
			}

			return result.ToString();
		}

		
		/// <summary>
		/// Appends a merge field XML element
		/// </summary>
		/// <param name="doc">The XmlDocument to create and append.</param>
		/// <param name="parent">The parent node to be appended to.</param>
		/// <param name="name">The name of the merge field.</param>
		/// <param name="dataType">The data type of the merge field.</param>
		public static void AppendMergeFieldXmlElement(XmlDocument doc, XmlElement parent, string name, string friendlyName, bool isUdf, string dataType)
		{
			XmlElement elem = doc.CreateElement("MergeField");
			elem.SetAttribute("name", name);
			elem.SetAttribute("friendlyName", EncodeXmlPropertyValue(friendlyName));
			elem.SetAttribute("fieldType", isUdf ? "udf" : "basic");
			elem.SetAttribute("dataType", dataType);

			parent.AppendChild(elem);
		}

		/// <summary>
		/// Encodes all multibyte character in the Unicode string to escaped 4-digit
		/// hexadecimal number with leading ampersand.
		/// </summary>
		/// <param name="s">The string to be encoded.</param>
		/// <returns>The encoded string.</returns>
		public static string EncodeXmlPropertyValue(string s)
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			foreach (char c in s.ToCharArray())
			{
				// Every character is encoded, not only multibyte ones, e.g. "Ab" becomes
				// "&#x0041;&#x0062;".
				result.Append("&#x");
				result.AppendFormat("{0,0:X4}", (int) c);
				result.Append(";");
			}

			return result.ToString();
		}
	}
}
