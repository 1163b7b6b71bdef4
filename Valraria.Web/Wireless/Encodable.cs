using System;
using System.Web.UI.MobileControls;

namespace Valraria.Wireless
{
	// class Encoded

	//=====================================		
	public class Encodable
	//	Purpose--
	//		Hold objectKey for future retrieval
	//							
	//	Construction--UrlEncodes a key name for object
	//		which is read off the URL querystring eg.
	//
	//		string key = Request.QueryString["key"];
	//		Encodable myoEncodedKey  = new Encodable(this, key, true);
	//
	//			OR as per the AbDetails constructor...
	//
	//		Encodable m_oABKey  = new Encodable(this, "key", true);
	//
	//		m_oABKey is then assigned appropriately		
	//									
	//	PUBLIC PROPERTIES
	//		
	//		Value			-- the value from the constructor
	//		Encoded			-- the "N+" variant
	//		KeyValue		-- the "key=N+" variant		
	//===========================
	{   
		// Members********************************
		// Parent mobile page
		private MobilePage page;

		// key into querystring
		private string theKey;

		// current value
		private string theValue;

		// properties**********************************************

		// ensure that the correct string is retrieved from Querystring through the Urlencode method. As a result of Webpage url creation
		// all have to be encoded once again
		public string Value
		{ 
			get	{	return theValue; }
		}

		public string Encoded
		{ 
			get	{	return page.Server.UrlEncode(Value); }
		}


		// Example:  ParentId = 180F18FC-6DE4-49AA-9ED7-717DAF7A1541,
		public string KeyValue
		{  
			// The value is encoded again because the constructor stored it decoded; for example, a
			// stored "a+b" comes out as "key=a%2bb".
			get	{	return theKey + "=" + page.Server.UrlEncode(Value); }
		}

		// class constructors**************************************
		
		///<summary>
		///Object Constructor 1.
		///<para>
		///Object describes an Object key and provides conveniant ways to encode values.
		///</para>
		///<param name="ParentPage">Parent webpage instance that has 'Request' property</param>
		///<param name="KeyOfEncodedString">Key of key-value pair to expect from the URL. 'ABentry' in "http://www.example.com/default.aspx?Abentry=2B95...". (mentioned later)</param>
		///<param name="CareAboutSpace">if ture, will encode space character (' ')</param>
		///<param name="KeyValue">The value to use instead of URL's Querystring value.</param>
		///</summary>
		public Encodable(MobilePage ParentPage, String KeyOfEncodedString, bool CareAboutSpace, string KeyValue)
		{
			_const(ParentPage, KeyOfEncodedString, CareAboutSpace, KeyValue);
		}
		

		///<summary>
		///Object Constructor 2.
		///<para>
		///Object describes an Object key and provides conveniant ways to encode values.
		///</para>
		///<param name="ParentPage">Parent webpage instance that has 'Request' property</param>
		///<param name="KeyOfEncodedString">Key of key-value pair to expect from the URL. 'ABentry' in "http://www.example.com/default.aspx?Abentry=2B95...". (mentioned later)</param>
		///<param name="CareAboutSpace">if ture, will encode space character (' ')</param>
		///</summary>
		public Encodable(MobilePage ParentPage, String KeyOfEncodedString, bool CareAboutSpace)
		{
			// An empty override means "read the value from the query string"; so an empty string
			// cannot itself be supplied as an override value.
			_const(ParentPage, KeyOfEncodedString, CareAboutSpace, "");
		}


		///<summary>
		///Object Constructor 3.
		///<para>
		///Object describes an Object key and provides conveniant ways to encode values.
		///</para>
		///<param name="ParentPage">Parent webpage instance that has 'Request' property</param>
		///<param name="KeyOfEncodedString">Key of key-value pair to expect from the URL. 'ABentry' in "http://www.example.com/default.aspx?Abentry=2B95...". (mentioned later)</param>
		///</summary>
		public Encodable(MobilePage ParentPage, String KeyOfEncodedString)
		{
			_const(ParentPage, KeyOfEncodedString, true, "");
		}


		///<summary>
		///Sole Object constructor implementation
		///Looks for a parameter in the URL like http://www.example.com/default.aspx?MaxKey=2B95..., where in this
		///case the key would be "MaxKey", then takes the value (2B95...) and decodes them using the URLDecoded method and 
		///stores them, after decoding. If the 'CareAboutSpace' is 'true', then all the space characters are replaced with
		///'+' sign.
		///
		/// the key is used to look into the current page for the 'Request.QueryString' collection.
		///<para>
		///</para>
		///<param name="ParentPage">Parent webpage instance that has 'Request' property</param>
		///<param name="KeyOfEncodedString">Key of key-value pair to expect from the URL. 'ABentry' in "http://www.example.com/default.aspx?Abentry=2B95...". (mentioned later)</param>
		///<param name="KeyValueOverride">The value to use instead of URL's Querystring value.</param>
		///</summary>
		private void _const(MobilePage ParentPage, string KeyOfEncodedString, bool CareAboutSpace, string KeyValueOverride)
		{
			theKey  = KeyOfEncodedString; 
			page	= ParentPage;

			// A non-empty override skips the query string completely, so no exception is raised
			// even when the parameter is missing.
			if (KeyValueOverride.Length > 0)
				theValue = KeyValueOverride;
                
			else
			{
				// retrieve encoded value from Querystring
				// key not in url string param : PREVENT crash and throw explicit exception
				if ((page.Request.QueryString[theKey]) == null)
					throw new Exception(string.Format("This page expects parameter '{0}' in the URL. Please supply the parameter", theKey ));

				// URL decode as required
				theValue = page.Server.UrlDecode( page.Request.QueryString[theKey]  );
			}

			// replace decoded space with a plus
			if (CareAboutSpace)
				theValue = theValue.Replace(" ", "+");
		}		
	}
}
