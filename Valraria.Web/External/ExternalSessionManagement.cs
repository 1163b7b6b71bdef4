/*
 * Static helpers for the external portal pages, all working from the ASP.NET session of the Page
 * passed in. Login checks read "loginString" and "blIsAdminMode". On failure they either redirect
 * or throw a localized message from the StrResourceMgr kept under "StringResourceManager". Many
 * getters return a session value or a default. Others compute a value lazily through the
 * AddressBookMaster under "maxAb" and the login string, then cache it back into session so later
 * calls skip the data read. The option-list builders filter data-layer lists by comma-separated ID
 * lists from config settings keyed by the portal's extended context. Other members emit client
 * script, build help URLs and load case-wizard definitions from an XML file.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.External
{
	#region ExternalSessionManagement Class
    public partial class ExternalSessionManagement
	{
		/// <summary>
		/// Session key for the sorting culture LCID, shared by SetCultureForSorting and
		/// GetCultureForSorting so both read and write the same slot.
		/// </summary>
		private const string CultureForSortingSessionID = "_CultureForSorting";

		/// <summary>
		/// Group ids compared with each group's InternalGroupId in AssertAccessGroupMembership. The
		/// partner pair applies only in the MA_PARTNER context and the customer pair only in
		/// MA_CUSTOMER.
		/// </summary>
		private static string GroupNameConfigPartner = ".P_CFG.00";
		private static string GroupNameConfigCustomer = ".C_CFG.00";
		private static string GroupNameAdminPartner = ".P_ADM.00";
		private static string GroupNameAdminCustomer = ".C_ADM.00";

		#region Constructors

		/// <summary>
		/// Every member is static, so an instance carries no state.
		/// </summary>
		public ExternalSessionManagement()
		{

		}

		#endregion

		#region Session-checking functions

		/// <summary>
		/// Returns an empty string whatever page is given.
		/// </summary>
		public static string GetCookiePath(Page p)
		{
			return "";
		}

		/// <summary>
		/// Requires a valid login and an admin-mode session, and returns the login string from
		/// CheckLogin. When sRedirectOnFail is non-empty, any failure redirects there. When it is
		/// empty, the CheckLogin exception is rethrown, or a localized MSG_SESSION_NO_ADMIN_LOGIN
		/// exception is thrown when "blIsAdminMode" is absent.
		/// </summary>
		public static string CheckAdminLogin(Page p, string sRedirectOnFail)
		{
			string s = "";

			try
			{
				s = CheckLogin(p);
			}
			catch (Exception ex)
			{
				// An empty sRedirectOnFail selects exceptions over redirects. Callers such as
				// ResetGridIfTimedOut rely on this to detect failure with a catch.
				if (sRedirectOnFail.Length > 0)
				{
					p.Response.Redirect(sRedirectOnFail);
				}
				else
				{
					throw ex;
				}
			}

			// Admin mode is recognized here only by the key being present; a stored false still
			// passes.
			if (p.Session["blIsAdminMode"] == null)
			{
				if (sRedirectOnFail.Length > 0)
				{
					p.Response.Redirect(sRedirectOnFail);
				}
				else
				{
					StrResourceMgr objStrResourceMgr = (StrResourceMgr)p.Session["StringResourceManager"];
					throw new Exception(objStrResourceMgr.GetString(-1, "MSG_SESSION_NO_ADMIN_LOGIN"));
				}
			}

			return s;
		}

		/// <summary>
		/// Mirror of CheckAdminLogin: it requires a valid login in a session that is not in admin
		/// mode, and fails with MSG_SESSION_NO_MAIN_LOGIN otherwise.
		/// </summary>
		public static string CheckMainLogin(Page p, string sRedirectOnFail)
		{
			string s = "";

			try
			{
				s = CheckLogin(p);
			}
			catch (Exception ex)
			{
				if (sRedirectOnFail.Length > 0)
				{
					p.Response.Redirect(sRedirectOnFail);
				}
				else
				{
					throw ex;
				}
			}

			// Any value under "blIsAdminMode", even false, counts as admin mode here. GetHelpURL
			// and GetOnlineHelpURL, by contrast, also test that the value is true.
			if (p.Session["blIsAdminMode"] != null)
			{
				if (sRedirectOnFail.Length > 0)
				{
					p.Response.Redirect(sRedirectOnFail);
				}
				else
				{
					StrResourceMgr objStrResourceMgr = (StrResourceMgr)p.Session["StringResourceManager"];
					throw new Exception(objStrResourceMgr.GetString(-1, "MSG_SESSION_NO_MAIN_LOGIN"));
				}
			}

			return s;
		}

		/// <summary>
		/// Three checks run in order, and each throws UnauthorizedAccessException with its own
		/// localized message: a session created on this request, a missing "loginString", and an
		/// empty one. A new session cannot yet hold a login set by an earlier request, so it fails
		/// before the key is even read.
		/// </summary>
		private static string CheckLogin(Page p)
		{
			if (p.Session.IsNewSession == true)
			{
				StrResourceMgr objStrResourceMgr = (StrResourceMgr)p.Session["StringResourceManager"];
				throw new UnauthorizedAccessException(objStrResourceMgr.GetString(-1, "MSG_SESSION_NEW"));
			}

			if (p.Session["loginString"] == null)
			{
				StrResourceMgr objStrResourceMgr = (StrResourceMgr)p.Session["StringResourceManager"];
				throw new UnauthorizedAccessException(objStrResourceMgr.GetString(-1, "MSG_SESSION_NULL_LOGIN"));
			}

			// CompareTo("") returns zero only for the empty string, so any non-empty login string
			// passes.
			if (p.Session["loginString"].ToString().CompareTo("") == 0)
			{
				StrResourceMgr objStrResourceMgr = (StrResourceMgr)p.Session["StringResourceManager"];
				throw new UnauthorizedAccessException(objStrResourceMgr.GetString(-1, "MSG_SESSION_EMPTY_LOGIN"));
			}

			return p.Session["loginString"].ToString();
		}

		#endregion

		#region Set up button styles on dialogs

		/// <summary>
		/// Registers a document-level keypress handler under the key "KeypressEventHandling".
		/// Escape (27) closes the window. When sOnEnter is non-empty, Enter (13) runs sOnEnter. The
		/// key code comes from e.which where document.layers exists, otherwise from
		/// window.event.keyCode. RegisterStartupScript ignores a later script with the same key, so
		/// only the first call per page takes effect.
		/// </summary>
		public static void SetupDialogKeypressEvents(Page p, string sOnEnter)
		{
			string sScript = "  <script language=\"javascript\">        \r\n";
			sScript += "	  document.onkeypress = keyhandler;     \r\n";
			sScript += "    function keyhandler(e)                \r\n";
			sScript += "    {                                     \r\n";
			sScript += "      if (document.layers)                \r\n";
			sScript += "        Key = e.which;                    \r\n";
			sScript += "      else                                \r\n";
			sScript += "        Key = window.event.keyCode;       \r\n";
			sScript += "      if (Key == 27)                      \r\n";
			sScript += "      {                                   \r\n";
			sScript += "        window.close();                   \r\n";
			sScript += "      }                                   \r\n";
			if (sOnEnter.Length > 0)
			{
				sScript += "      if (Key == 13)                      \r\n";
				// sOnEnter is inserted verbatim as the body of the if, so it must be one complete
				// JavaScript statement such as "doSubmit();".
				sScript += "        " + sOnEnter + "                  \r\n";
			}
			sScript += "    }                                     \r\n";
			sScript += "  </script>                               \r\n";
			p.RegisterStartupScript("KeypressEventHandling", sScript);
		}

		#endregion

		#region Set up button styles on forms

		/// <summary>
		/// DefaultTrap(btnid, event) only acts where document.all exists. On Enter it cancels the
		/// key's default action and clicks the element whose id is btnid; in other browsers, or on
		/// other keys, it does nothing.
		/// </summary>
		private static string GetDefaultButtonScript()
		{
			return (@"
				<SCRIPT language=javascript>
				function DefaultTrap(btnid, event)
				{
					if (document.all)
					{
						btn = document.getElementById(btnid);
						if (event.keyCode == 13)
						{
							event.returnValue = false;
							event.cancel = true;
							btn.click();
						}
					}
				}
				</SCRIPT>");
		}

		/// <summary>
		/// All four overloads register the script under the same key "ForceDefaultToScript", so it
		/// is emitted once per page however many controls are wired. Each control gets its own
		/// onkeydown naming its button. getElementById receives the server-side ID as given, so the
		/// button's rendered id must equal it.
		/// </summary>
		public static void SetDefaultButton(Page p, TextBox control, ImageButton defaultButton)
		{
			string sScript = GetDefaultButtonScript();
			p.RegisterStartupScript("ForceDefaultToScript", sScript);

			control.Attributes.Add("onkeydown", "DefaultTrap('" + defaultButton.ID + "',event);");
		}

		/// <summary>
		/// Same wiring as the TextBox/ImageButton overload, for a drop-down list.
		/// </summary>
		public static void SetDefaultButton(Page p, DropDownList control, ImageButton defaultButton)
		{
			string sScript = GetDefaultButtonScript();
			p.RegisterStartupScript("ForceDefaultToScript", sScript);

			control.Attributes.Add("onkeydown", "DefaultTrap('" + defaultButton.ID + "',event);");
		}

		/// <summary>
		/// Same wiring, for a text box whose default is a plain Button.
		/// </summary>
		public static void SetDefaultButton(Page p, TextBox control, Button defaultButton)
		{
			string sScript = GetDefaultButtonScript();
			p.RegisterStartupScript("ForceDefaultToScript", sScript);

			control.Attributes.Add("onkeydown", "DefaultTrap('" + defaultButton.ID + "',event);");
		}

		/// <summary>
		/// Same wiring, for a drop-down list whose default is a plain Button.
		/// </summary>
		public static void SetDefaultButton(Page p, DropDownList control, Button defaultButton)
		{
			string sScript = GetDefaultButtonScript();
			p.RegisterStartupScript("ForceDefaultToScript", sScript);

			control.Attributes.Add("onkeydown", "DefaultTrap('" + defaultButton.ID + "',event);");
		}

		#endregion

		#region Grid management funtions

		/// <summary>
		/// Runs CheckMainLogin with an empty redirect so that any failure throws. This covers a new
		/// session, a missing or empty login, and also an admin-mode session. On failure it
		/// registers script that submits the AmTemplate form reached through
		/// window.dialogArguments, and returns true; otherwise it returns false.
		/// </summary>
		public static bool ResetGridIfTimedOut(Page p)
		{
			bool bTimedOut = false;

			try
			{
				string s = CheckMainLogin(p,"");
			}
			catch (Exception ex)
			{
				p.RegisterStartupScript("Bla", "<Script Language=javascript>window.dialogArguments.AmTemplate.submit();</script>");
				bTimedOut = true;
			}			

			return bTimedOut;
		}
		#endregion
	
		#region Stuff from ExtWizardHandler

		/// <summary>
		/// Joins session "urlBase", a slash, and the relative path with its leading and trailing
		/// slashes stripped. For example, urlBase "/app" and "/Images/Star.gif/" give
		/// "/app/Images/Star.gif". sBase always starts empty, so the session value is always used,
		/// and a missing "urlBase" throws.
		/// </summary>
		public static string GetFullPageUrl(System.Web.UI.Page p, string sRelativePathFromBase)
		{
			string sBase = "";

			if (sBase.Length == 0)
			{
				sBase = p.Session["urlBase"].ToString() + "/";
			}

			return sBase + sRelativePathFromBase.Trim("/".ToCharArray());
		}

		/// <summary>
		/// Returns an external help page address for the current context, or an empty string. A
		/// missing or unparsable "helpVisible" or "helpIncludeOnlineHelp" counts as true. The
		/// result is empty in admin mode, when either flag is false, or when reading the admin flag
		/// throws, for example because it is not a bool. A context other than MA_PARTNER or
		/// MA_CUSTOMER also leaves it empty.
		/// </summary>
		public static string GetOnlineHelpURL(System.Web.UI.Page p)
		{
			string sHelpURL = "";
			bool bHelpVisible = true;
			try 
			{
				bHelpVisible = bool.Parse(p.Session["helpVisible"].ToString()); 
			}
			catch (Exception ex)
			{ 
				bHelpVisible = true;
			}
			bool bIncludeOnlineHelp = true;
			try
			{
				bIncludeOnlineHelp = bool.Parse(p.Session["helpIncludeOnlineHelp"].ToString()); 
			}
			catch (Exception ex)
			{ 
				bIncludeOnlineHelp = true;
			}

			try
			{
				if (
					(p.Session["blIsAdminMode"] != null && (bool)p.Session["blIsAdminMode"] == true) ||
					(bHelpVisible == false) ||
					(bIncludeOnlineHelp == false)
					)
				{
					return sHelpURL;
				}
			}
			catch (Exception ex)
			{
				return sHelpURL;
			}

			if (p.Session["_context"].ToString().CompareTo("MA_PARTNER") == 0)
			{
				sHelpURL = "http://www.crmvendor.example/support/crm11-PACP-help.html";	
			}
			else if (p.Session["_context"].ToString().CompareTo("MA_CUSTOMER") == 0)
			{
				sHelpURL = "http://www.crmvendor.example/support/crm11-CACP-help.html";	
			}

			return sHelpURL;
		}

		/// <summary>
		/// Precedence is session "helpAlternativeUrl" when set and non-empty. Otherwise a local
		/// help page is chosen by admin mode first, then by context. A "helpVisible" that parses to
		/// false blanks the result in every case, including the alternative URL. A missing or bad
		/// "helpVisible" leaves the result unchanged.
		/// </summary>
		public static string GetHelpURL(System.Web.UI.Page p)
		{
			string sHelpURL = "";

			try
			{
				sHelpURL = p.Session["helpAlternativeUrl"].ToString();
			}
			catch (Exception ex)
			{
			}

			if (sHelpURL.Length == 0)
			{
				if (p.Session["blIsAdminMode"] != null && (bool)p.Session["blIsAdminMode"] == true) 
				{
					// In admin mode the base URL may include an admin folder, which the Replace
					// calls remove. For example, "/app/admin/Help/Admin/ExtPortAdmin.htm" becomes
					// "/app/Help/Admin/ExtPortAdmin.htm". Only the spellings "admin" and "Admin"
					// are handled.
					sHelpURL = GetFullPageUrl(p, "Help/Admin/ExtPortAdmin.htm").Replace("/admin/Help/Admin/", "/Help/Admin/").Replace("/Admin/Help/Admin/", "/Help/Admin/");
				}
				else if (p.Session["_context"].ToString().CompareTo("MA_PARTNER") == 0)
				{
					sHelpURL = GetFullPageUrl(p, "Help/MA_PARTNER/MaWebPart.htm");	
				}
				else if (p.Session["_context"].ToString().CompareTo("MA_CUSTOMER") == 0)
				{

					sHelpURL = GetFullPageUrl(p, "Help/MA_CUSTOMER/MaWebCust.htm");
				}
			}

			try
			{
				if (bool.Parse(p.Session["helpVisible"].ToString()) == false)
				{
					sHelpURL = "";
				}
			}
			catch (Exception ex)
			{

			}

			return sHelpURL;
		}

		/// <summary>
		/// Returns the parsed session flag. When the flag is missing or is not text that bool.Parse
		/// accepts, it returns true.
		/// </summary>
		public static bool OkToIncludeImportanceStarsInPortal(Page p)
		{
			bool bOk = false;

			try
			{
				bOk = bool.Parse(p.Session["okToIncludeImportanceStarsInPortal"].ToString());
			}
			catch (Exception ex)
			{
				bOk = true;
			}

			return bOk;
		}

		/// <summary>
		/// Builds the HTML "ClassName: &lt;b&gt;Full Name&lt;/b&gt; " header. The user name is
		/// HTML-encoded; the class name from GetPortalUserClassName is inserted as returned. Both
		/// helpers may read the data layer and cache into session on first use.
		/// </summary>
		public static string GetUserIdLine(System.Web.UI.Page p)
		{
			return
				"<font color=#004b8c>" +
				ExternalSessionManagement.GetPortalUserClassName(p) +
				": </font>" +
				"<b>" +
				HttpUtility.HtmlEncode(GetCurrentUserFullName(p)) +
				"</b> "
				;
		}

		/// <summary>
		/// Emits one star image per unit of i. For example, i = 3 yields three img tags, and zero
		/// or a negative value yields an empty string.
		/// </summary>
		public static string GetHtmlStarValue(System.Web.UI.Page p, int i)
		{
			string s = "";
			string sStar = GetFullPageUrl(p, "Images/Star.gif");
			for (int j=0; j<i; j++)
			{
				s += "<img src=\"" + sStar + "\" border=\"0\"></img>"; 
			}
			return s;
		}

		/// <summary>
		/// Reads the cached "visitorCID" and "visitorCNO". If either read throws, typically because
		/// the key is missing, it looks up the address-book entry for session "visitorKey" with a
		/// read limited to one entry and caches both values. If no entry is found, both outputs
		/// stay empty and nothing is cached, so the lookup repeats on the next call.
		/// </summary>
		public static void GetCurrentUserKeyFields(System.Web.UI.Page p, out string sClientId, out string sContactNumber)
		{
			sClientId = "";
			sContactNumber = "";

			try
			{
				sClientId = p.Session["visitorCID"].ToString();
				sContactNumber = p.Session["visitorCNO"].ToString();
			}
			catch (Exception ex)
			{
				Valraria.Data.AddressBookMaster oAbMaster = (Valraria.Data.AddressBookMaster)p.Session["maxAb"];
				Valraria.Data.AbEntryAccess oAbEntryAccess = oAbMaster.CreateAbEntryAccess(p.Session["loginString"].ToString());
				// The filter is a data-layer query of the form KEY("<visitorKey>"), with the key
				// inserted between the double quotes as it stands.
				Valraria.Data.AbEntryList oAbEntryList = oAbEntryAccess.ReadList("KEY(\"" + p.Session["visitorKey"].ToString() + "\")", 1);

				foreach (Valraria.Data.AbEntry oAbEntry in oAbEntryList)
				{
					sClientId = oAbEntry.ClientId.ToString();
					sContactNumber = oAbEntry.ContactNumber.ToString();
					p.Session["visitorCID"] = sClientId;
					p.Session["visitorCNO"] = sContactNumber;
					break;
				}
			}
		}

		public static bool IsValidEmailAddress(string sEmailAddress)
		{
			bool bValid = false;

			int iAt = sEmailAddress.IndexOf("@");
			if (0 < iAt)
			{
				// The search for the dot starts at the '@' itself. For "a@.com" that search gives
				// index 2, which is not greater than iAt + 1 = 2, so the address is rejected.
				int iPullstop = sEmailAddress.IndexOf(".", iAt);
				if (iAt+1 < iPullstop)
				{
					int iLastCharsCount = sEmailAddress.Length - sEmailAddress.LastIndexOf(".") - 1;
					if ((1 <= iLastCharsCount)
						&& (iLastCharsCount <= 3)
						&& (0 > sEmailAddress.IndexOf(".."))
						&& (sEmailAddress.LastIndexOf("@") == iAt))
					{
						bValid = true;
					}
				}
			}

			return bValid;
		}

		/// <summary>
		/// Returns the cached "visitorFullName". Otherwise it builds the name from the address-book
		/// entry for "visitorKey" and caches it. The result is empty, with nothing cached, when
		/// "visitorKey" is missing, empty or not a string, or when no entry is found.
		/// </summary>
		public static string GetCurrentUserFullName(System.Web.UI.Page p)
		{
			string s = "";

			try
			{
				s = p.Session["visitorFullName"].ToString();
			}
			catch (Exception ex)
			{
				Valraria.Data.AddressBookMaster oAbMaster = (Valraria.Data.AddressBookMaster)p.Session["maxAb"];
				Valraria.Data.AbEntryAccess oAbEntryAccess = oAbMaster.CreateAbEntryAccess(p.Session["loginString"].ToString());
				// The "as string" cast gives null for a non-string value, so such a key also
				// returns an empty string.
				if(p.Session["visitorKey"] == null || string.IsNullOrEmpty(p.Session["visitorKey"] as string))
				{
					return string.Empty;
				}
				Valraria.Data.AbEntryList oAbEntryList = oAbEntryAccess.ReadList("KEY(\"" + p.Session["visitorKey"].ToString() + "\")", 1);

				foreach (Valraria.Data.AbEntry oAbEntry in oAbEntryList)
				{
					// Dispatch is on the runtime type's full name. A type other than the three
					// listed matches no branch, leaves s empty, and ends up as "Unknown".
					if (oAbEntry.GetType().ToString().CompareTo("Valraria.Data.Company") == 0)
					{
						Valraria.Data.Company oCompany = (Valraria.Data.Company)oAbEntry;
						s =  oCompany.CompanyName.ToString();
					}
					else if (oAbEntry.GetType().ToString().CompareTo("Valraria.Data.Individual") == 0)
					{
						// Builds "MrMs First Middle Last", adding a period after a one-letter
						// first or middle name. For example, MrMs "Mr", first "J", an empty middle
						// and last "Smith" give "Mr J.  Smith" at this stage.
						Valraria.Data.Individual oIndividual = (Valraria.Data.Individual)oAbEntry;
						s =  oIndividual.MrMs.ToString();
						s +=  " ";
						s +=  oIndividual.FirstName.ToString();
						if (1 == oIndividual.FirstName.ToString().Length)
						{
							s+=".";
						}
						s += " ";
						s += oIndividual.MiddleName.ToString();
						if (1 == oIndividual.MiddleName.ToString().Length)
						{
							s+=".";
						}
						s += " ";
						s += oIndividual.LastName.ToString();
					}
					else if (oAbEntry.GetType().ToString().CompareTo("Valraria.Data.Contact") == 0)
					{
						// Same layout and period rule as the Individual branch, read from the
						// Contact fields.
						Valraria.Data.Contact oContact = (Valraria.Data.Contact)oAbEntry;
						s =  oContact.MrMs.ToString();
						s += " ";
						s += oContact.FirstName.ToString();
						if (1 == oContact.FirstName.ToString().Length)
						{
							s+=".";
						}
						s += " ";
						s += oContact.MiddleName.ToString();
						if (1 == oContact.MiddleName.ToString().Length)
						{
							s+=".";
						}
						s += " ";
						s += oContact.LastName.ToString();
					}


					// Collapses the double space left by one empty name part, turning "Mr J.
					// Smith" into "Mr J. Smith". Trim then removes the spaces left by an empty
					// MrMs or last name.
					s = s.Replace("  "," ");
					s = s.Trim();
					if (s.Length == 0)
					{
						s = "Unknown";
					}
				
					// Even "Unknown" is cached, so later calls return it without reading the data
					// layer again.
					p.Session["visitorFullName"] = s;
					break;
				}
			}

			return s;
		}

		/// <summary>
		/// Returns true only when the session holds a boxed bool true. A missing key fails the
		/// unboxing and lands in the catch, as does a value of another type, so both give false.
		/// </summary>
		public static bool IsSessionVariableTrue(System.Web.UI.Page p, string sSessionVar)
		{
			bool bTrue = false;

			try
			{
				if ((bool)p.Session[sSessionVar] == true)
				{
					bTrue = true;
				}
			}
			catch (Exception ex)
			{ 
			}

			return bTrue;
		}

		/// <summary>
		/// Leaves an existing "_portalName" in place.
		/// </summary>
		public static string GetPortalName(System.Web.UI.Page p) 
		{
			return GetPortalName(p, false);
		}

		/// <summary>
		/// Returns the context title (GEN_PARTNER_TITLE or GEN_CUSTOMER_TITLE), or empty for other
		/// contexts. As a side effect it stores a page title in session "_portalName" when that key
		/// is missing or refreshSession is true. Admin mode selects the ADMN resource keys. The
		/// stored page title is not the value returned.
		/// </summary>
		public static string GetPortalName(System.Web.UI.Page p, bool refreshSession) 
		{
			StrResourceMgr objStrResourceMgr =(StrResourceMgr)p.Session["StringResourceManager"];
			string sTitleName = "";
			string sContext = ExternalSessionManagement.GetPortalContext(p);

			if (sContext.CompareTo("MA_PARTNER") == 0)
			{
				sTitleName = objStrResourceMgr.GetString(-1, @"GEN_PARTNER_TITLE");
			}
			else if (sContext.CompareTo("MA_CUSTOMER") == 0)
			{
				sTitleName = objStrResourceMgr.GetString(-1, @"GEN_CUSTOMER_TITLE");
			}

			if (p.Session["_portalName"] == null || true == refreshSession) 
			{
				string sTheName = null;
				if (p.Session["blIsAdminMode"] != null && (bool)p.Session["blIsAdminMode"] == true) 
				{
					if (sContext.CompareTo("MA_PARTNER") == 0)
					{
						sTheName = objStrResourceMgr.GetString(-1, @"GEN_PARTNERADMN_PAGE_TITLE");
					}
					else if (sContext.CompareTo("MA_CUSTOMER") == 0)
					{
						sTheName = objStrResourceMgr.GetString(-1, @"GEN_CUSTOMERADMN_PAGE_TITLE");
					}
				}
				else if (sContext.CompareTo("MA_PARTNER") == 0)
				{
					sTheName = objStrResourceMgr.GetString(-1, @"GEN_PARTNER_PAGE_TITLE");
				}
				else if (sContext.CompareTo("MA_CUSTOMER") == 0)
				{
					sTheName = objStrResourceMgr.GetString(-1, @"GEN_CUSTOMER_PAGE_TITLE");
				}

				p.Session["_portalName"] = sTheName;
			}

			return sTitleName;
		}

		/// <summary>
		/// Caches the context's default class-name resource in "_portalUserClassName". An empty
		/// cached value counts as missing, so it is looked up again on each call.
		/// </summary>
		public static string GetPortalUserClassName(Page p) 
		{ 						
			string sUserClassName = GetSessionVariableString(p, "_portalUserClassName", "");

			if (sUserClassName.Length == 0) 
			{
			  StrResourceMgr objStrResourceMgr =(StrResourceMgr)p.Session["StringResourceManager"];
				string sContext = GetPortalContext(p);
				if (sContext.CompareTo("MA_PARTNER") == 0)
				{
					sUserClassName = objStrResourceMgr.GetString(-1, @"GEN_DefaultNamePartner");
				}
				else if (sContext.CompareTo("MA_CUSTOMER") == 0)
				{
					sUserClassName = objStrResourceMgr.GetString(-1, @"GEN_DefaultNameCustomer");
				}
				
				p.Session["_portalUserClassName"] = sUserClassName;
			}

			return sUserClassName;
		}

		/// <summary>
		/// Filters the customer service key-field list for a new case, keeping entries whose
		/// integer ID appears in the config setting for this extended context, task CustomerService
		/// and key KeyFieldListSettings. When no setting exists, sIncludes stays empty, nothing
		/// matches and the result is empty. Entries whose key cannot be converted to an int are
		/// skipped silently.
		/// </summary>
		public static Valraria.Data.OptionList GetKeyFieldListListForCSCases(Page p)
		{
			Valraria.Data.OptionList oOptions = new Valraria.Data.OptionList();

			// get KeyFieldList keys that can be included from config settings
			string sIncludes = "";
			Valraria.Data.ConfigSettingAccess oConfigAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateConfigSettingAccess(p.Session["loginString"].ToString());
			Valraria.Data.ConfigSettingList oConfigList = oConfigAccess.ReadList("AND(EQ(ApplicationCode,\"" + GetPortalExtendedContext(p) + "\"),EQ(TaskCode,CustomerService),EQ(KeyCode,KeyFieldListSettings))");
			if (0 < oConfigList.Count)
			{
				string sFieldList = oConfigList[0].StringValue.ToString();
				// Removes spaces, trims outer commas, then wraps the list in commas so IDs match
				// only whole. For example, " 3, 12 ," becomes ",3,12,". ID 12 matches because
				// ",12," is found, while ID 1 does not, since ",1," is absent.
				sIncludes = "," + sFieldList.Replace(" ", "").Trim(", ".ToCharArray()) + ",";
			}
			else
			{
				sIncludes = "";
			}

			

			// get KeyFieldList IDs from Options
			Valraria.Data.OptionAccess oOptionAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateOptionAccess(p.Session["loginString"].ToString());
			Valraria.Data.CSCaseAccess oAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateCSCaseAccess(p.Session["loginString"].ToString());
            // The object culture is set from MaxData.GetPortalCultureString before the list is
            // read.
            oAccess.SetObjectCulture(MaxData.GetPortalCultureString(p));
			Valraria.Data.OptionList oKeyFieldListList = oAccess.ReadKeyFieldListList(new Valraria.Data.CSCase());
			foreach (Valraria.Data.Option oKeyFieldListKey in oKeyFieldListList)
			{
				try
				{
					int iKeyFieldListId = oOptionAccess.KeyFieldListKeyToInt(oKeyFieldListKey.FieldValue);
					if (-1 < sIncludes.IndexOf("," + iKeyFieldListId.ToString() + ","))
					{
						oOptions.Add(oKeyFieldListKey);
					}
				}
				catch (Exception ex)
				{
				}
			}
			return oOptions;
		}

		/// <summary>
		/// Type codes 1, 2 and 3 select Company, Individual and Contact in
		/// GetKeyFieldListListForAbEntries.
		/// </summary>
		public static Valraria.Data.OptionList GetKeyFieldListListForCompanies(System.Web.UI.Page p, bool bLead)
		{
			return GetKeyFieldListListForAbEntries(p, 1, bLead);
		}

		public static Valraria.Data.OptionList GetKeyFieldListListForIndividuals(System.Web.UI.Page p, bool bLead)
		{
			return GetKeyFieldListListForAbEntries(p, 2, bLead);
		}

		public static Valraria.Data.OptionList GetKeyFieldListListForContacts(System.Web.UI.Page p, bool bLead)
		{
			return GetKeyFieldListListForAbEntries(p, 3, bLead);
		}

		/// <summary>
		/// Uses the same comma-wrapped ID filter as the case version, under task Leads with key
		/// KeyFieldList plus the entry type name, and "Lead" appended when bLead. For example, type
		/// 2 with bLead reads KeyFieldListIndividualLead. An iType outside 1 to 3 returns an empty
		/// list before any config read.
		/// </summary>
		private static Valraria.Data.OptionList GetKeyFieldListListForAbEntries(System.Web.UI.Page p, int iType, bool bLead)
		{
			Valraria.Data.OptionList oOptions = new Valraria.Data.OptionList();

			// get KeyFieldList keys that can be included from config settings
			string sIncludes = "";
			Valraria.Data.ConfigSettingAccess oConfigAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateConfigSettingAccess(p.Session["loginString"].ToString());
			string sEntryType = "";
			switch (iType)
			{
				case 1:
					sEntryType = "Company";
					break;
				case 2:
					sEntryType = "Individual";
					break;
				case 3:
					sEntryType = "Contact";
					break;
				default:
					return oOptions;
			}
			if (bLead)
			{
				sEntryType += "Lead";
			}
			Valraria.Data.ConfigSettingList oConfigList = oConfigAccess.ReadList("AND(EQ(ApplicationCode,\"" + GetPortalExtendedContext(p) + "\"),EQ(TaskCode,Leads),EQ(KeyCode,KeyFieldList" + sEntryType + "))");
			if (0 < oConfigList.Count)
			{
				string sFieldList = oConfigList[0].StringValue.ToString();
				sIncludes = "," + sFieldList.Replace(" ", "").Trim(", ".ToCharArray()) + ",";
			}
			else
			{
				sIncludes = "";
			}

			

			// get KeyFieldList IDs from Options
			Valraria.Data.OptionAccess oOptionAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateOptionAccess(p.Session["loginString"].ToString());
			Valraria.Data.AbEntryAccess oAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateAbEntryAccess(p.Session["loginString"].ToString());
			Valraria.Data.OptionList oKeyFieldListList = null;
			switch (iType)
			{
				case 1:
					Valraria.Data.Company oCompany = new Valraria.Data.Company();
					if (bLead)
					{
						// When a lead list is requested, the template passed to
						// ReadKeyFieldListList carries LeadStatus 1.
						oCompany.LeadStatus.Value = 1;
					}
					oKeyFieldListList = oAccess.ReadKeyFieldListList(oCompany);
					break;
				case 2:
					Valraria.Data.Individual oIndividual = new Valraria.Data.Individual();
					if (bLead)
					{
						oIndividual.LeadStatus.Value = 1;
					}
					oKeyFieldListList = oAccess.ReadKeyFieldListList(oIndividual);
					break;
				case 3:
					Valraria.Data.Contact oContact = new Valraria.Data.Contact();
					if (bLead)
					{
						oContact.LeadStatus.Value = 1;
					}
					oKeyFieldListList = oAccess.ReadKeyFieldListList(oContact);
					break;
				default:
					return oOptions;
			}

			foreach (Valraria.Data.Option oKeyFieldListKey in oKeyFieldListList)
			{
				try
				{
					int iKeyFieldListId = oOptionAccess.KeyFieldListKeyToInt(oKeyFieldListKey.FieldValue);
					if (-1 < sIncludes.IndexOf("," + iKeyFieldListId.ToString() + ","))
					{
						oOptions.Add(oKeyFieldListKey);
					}
				}
				catch (Exception ex)
				{
				}
			}
			return oOptions;
		}

		/// <summary>
		/// Same comma-wrapped ID filter, for opportunities, with task Opportunities and key
		/// KeyFieldListSettings.
		/// </summary>
		public static Valraria.Data.OptionList GetKeyFieldListListForOpportunities(Page p)
		{
			Valraria.Data.OptionList oOptions = new Valraria.Data.OptionList();

			// get KeyFieldList keys that can be included from config settings
			string sIncludes = "";
			Valraria.Data.ConfigSettingAccess oConfigAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateConfigSettingAccess(p.Session["loginString"].ToString());
			Valraria.Data.ConfigSettingList oConfigList = oConfigAccess.ReadList("AND(EQ(ApplicationCode,\"" + GetPortalExtendedContext(p) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,KeyFieldListSettings))");
			if (0 < oConfigList.Count)
			{
				string sFieldList = oConfigList[0].StringValue.ToString();
				sIncludes = "," + sFieldList.Replace(" ", "").Trim(", ".ToCharArray()) + ",";
			}
			else
			{
				sIncludes = "";
			}

			

			// get KeyFieldList IDs from Options
			Valraria.Data.OptionAccess oOptionAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateOptionAccess(p.Session["loginString"].ToString());
			Valraria.Data.OpportunityAccess oAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateOpportunityAccess(p.Session["loginString"].ToString());
			Valraria.Data.OptionList oKeyFieldListList = oAccess.ReadKeyFieldListList(new Valraria.Data.Opportunity());
			foreach (Valraria.Data.Option oKeyFieldListKey in oKeyFieldListList)
			{
				try
				{
					int iKeyFieldListId = oOptionAccess.KeyFieldListKeyToInt(oKeyFieldListKey.FieldValue);
					if (-1 < sIncludes.IndexOf("," + iKeyFieldListId.ToString() + ","))
					{
						oOptions.Add(oKeyFieldListKey);
					}
				}
				catch (Exception ex)
				{
				}
			}
			return oOptions;
		}

		/// <summary>
		/// Same filter for opportunity strategies, with key StrategySettings. IDs come from
		/// OpportunityStrategyKeyToInt.
		/// </summary>
		public static Valraria.Data.OptionList GetStrategyListForOpportunities(Page p)
		{
			Valraria.Data.OptionList oOptions = new Valraria.Data.OptionList();

			// get Strategy keys that can be included from config settings
			string sIncludes = "";
			Valraria.Data.ConfigSettingAccess oConfigAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateConfigSettingAccess(p.Session["loginString"].ToString());
			Valraria.Data.ConfigSettingList oConfigList = oConfigAccess.ReadList("AND(EQ(ApplicationCode,\"" + GetPortalExtendedContext(p) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,StrategySettings))");
			if (0 < oConfigList.Count)
			{
				string sFieldList = oConfigList[0].StringValue.ToString();
				sIncludes = "," + sFieldList.Replace(" ", "").Trim(", ".ToCharArray()) + ",";
			}
			else
			{
				sIncludes = "";
			}

			

			// get Strategy IDs from Options
			Valraria.Data.OptionAccess oOptionAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateOptionAccess(p.Session["loginString"].ToString());
			Valraria.Data.OpportunityAccess oAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateOpportunityAccess(p.Session["loginString"].ToString());
			Valraria.Data.OptionList oStrategyList = oAccess.ReadLibraryOpportunityStrategyList(false, true);
			foreach (Valraria.Data.Option oStrategyKey in oStrategyList)
			{
				try
				{
					int iStrategyId = oOptionAccess.OpportunityStrategyKeyToInt(oStrategyKey.FieldValue);
					if (-1 < sIncludes.IndexOf("," + iStrategyId.ToString() + ","))
					{
						oOptions.Add(oStrategyKey);
					}
				}
				catch (Exception ex)
				{
				}
			}
			return oOptions;
		}

		/// <summary>
		/// Same filter for sales teams, with key SalesTeamSettings. IDs come from
		/// SalesTeamKeyToInt.
		/// </summary>
		public static Valraria.Data.OptionList GetSalesTeamListForOpportunities(Page p)
		{
			Valraria.Data.OptionList oOptions = new Valraria.Data.OptionList();

			// get Sales Team keys that can be included from config settings
			string sIncludes = "";
			Valraria.Data.ConfigSettingAccess oConfigAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateConfigSettingAccess(p.Session["loginString"].ToString());
			Valraria.Data.ConfigSettingList oConfigList = oConfigAccess.ReadList("AND(EQ(ApplicationCode,\"" + GetPortalExtendedContext(p) + "\"),EQ(TaskCode,Opportunities),EQ(KeyCode,SalesTeamSettings))");
			if (0 < oConfigList.Count)
			{
				string sFieldList = oConfigList[0].StringValue.ToString();
				sIncludes = "," + sFieldList.Replace(" ", "").Trim(", ".ToCharArray()) + ",";
			}
			else
			{
				sIncludes = "";
			}

			

			// get Sales Team IDs from Options
			Valraria.Data.OptionAccess oOptionAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateOptionAccess(p.Session["loginString"].ToString());
			Valraria.Data.OpportunityAccess oAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateOpportunityAccess(p.Session["loginString"].ToString());
			Valraria.Data.OptionList oSalesTeamList = oAccess.ReadSalesTeamList();
			foreach (Valraria.Data.Option oSalesTeamKey in oSalesTeamList)
			{
				try
				{
					int iSalesTeamId = oOptionAccess.SalesTeamKeyToInt(oSalesTeamKey.FieldValue);
					if (-1 < sIncludes.IndexOf("," + iSalesTeamId.ToString() + ","))
					{
						oOptions.Add(oSalesTeamKey);
					}
				}
				catch (Exception ex)
				{
				}
			}
			return oOptions;
		}

		/// <summary>
		/// Combines the search string with appSetting CustomerServiceBaseSearchString through
		/// Search.AND. A missing setting makes ToString throw, so the base is treated as empty and
		/// the input is returned unchanged. An empty input becomes the base alone.
		/// </summary>
		public static string ApplyBaseToCsCaseSearchString(Page p, string sSearchString)
		{
			string s = sSearchString;

			string sBase = "";
			try
			{
				sBase = System.Configuration.ConfigurationSettings.AppSettings["CustomerServiceBaseSearchString"].ToString();
			}
			catch (Exception ex)
			{
				sBase = "";
			}

			if (0 < sBase.Length)
			{
				if (0 < s.Length)
				{
					s = Search.AND(s, sBase);
				}
				else
				{
					s = sBase;
				}
			}

			return s;
		} 
		/// <summary>
		/// Each wrapper passes the object name, the session cache key, the appSettings key and a
		/// default in "OWNER/Name" form.
		/// </summary>
		public static string GetAbEntryColumnSetupKey(Page p)
		{
			return GetColumnSetupKey(p, "AbEntry", "externalAbEntryColumnSetup", "AddressBookColumnSetup", "MASTER/*Default Address Book View");
		}

		public static string GetOpportunityColumnSetupKey(Page p)
		{
			return GetColumnSetupKey(p, "Opportunity", "externalOpportunityColumnSetup", "OpportunityColumnSetup", "MASTER/*Default Opportunity View");
		}

		public static string GetCSCaseColumnSetupKey(Page p)
		{
			return GetColumnSetupKey(p, "CSCase", "externalCSCaseColumnSetup", "CustomerServiceColumnSetup", "MASTER/*Default Customer Service View");
		}

		/// <summary>
		/// Resolves the column setup key to use and caches it under sSessionKey; a non-empty cached
		/// value wins. Otherwise "OWNER/NAME" comes from appSettings or the default, upper-cased,
		/// and is split at the first '/'. For example, the address-book default gives owner
		/// "MASTER" and name "*DEFAULT ADDRESS BOOK VIEW". A setup with that name and owner wins;
		/// failing that, an ownerless one with that name is used.
		/// </summary>
		private static string GetColumnSetupKey(Page p, string sObjectName, string sSessionKey, string sAppSettingsKey, string sDefaultSetting)
		{
			string sBlankOwnerId = "MASTER";
			string sColSetupKey = "";
			try
			{
				sColSetupKey = GetSessionVariableString(p, sSessionKey, "");
			}
			catch
			{
				sColSetupKey = "";
			}

			if (0 == sColSetupKey.Length)
			{
				string sDefaultColSetup = sDefaultSetting.ToUpper();
				try
				{
					sDefaultColSetup = System.Configuration.ConfigurationSettings.AppSettings[sAppSettingsKey].ToUpper();
				}
				catch (Exception ex)
				{
					sDefaultColSetup = sDefaultSetting.ToUpper();
				}

				int iSplitPos = sDefaultColSetup.IndexOf("/");
				string sOwnerId = "";
				string sName = "";
				// With no '/', or only a leading one (iSplitPos −1 or 0), the owner falls back to
				// MASTER and leading slashes are stripped. For example, "/MY VIEW" gives owner
				// MASTER and name "MY VIEW".
				if (0 < iSplitPos)
				{
					sOwnerId = sDefaultColSetup.Substring(0, iSplitPos);
					sName = sDefaultColSetup.Substring(iSplitPos+1, sDefaultColSetup.Length-iSplitPos-1);
				}
				else
				{
					sOwnerId = sBlankOwnerId;
					sName = sDefaultColSetup.TrimStart("/".ToCharArray());
				}
				sOwnerId = sOwnerId.ToUpper();
				
				string sLoginString = p.Session["loginString"].ToString();
				AddressBookMaster oAddressBookMaster = (AddressBookMaster)p.Session["maxAb"];
				if (0 < sOwnerId.Length && 0 < sName.Length)
				{
					ColumnSetupAccess oColSetupAccess = oAddressBookMaster.CreateColumnSetupAccess(sLoginString);
					ColumnSetupList oList = new ColumnSetupList();

					// Company, Individual and Contact share the AbEntry setups. An object name not
					// listed here leaves the list empty, so no key is found.
					if (sObjectName.CompareTo("AbEntry") == 0 ||
						sObjectName.CompareTo("Company") == 0 ||
						sObjectName.CompareTo("Individual") == 0 ||
						sObjectName.CompareTo("Contact") == 0)
					{
						oList = oColSetupAccess.ReadList("AND(EQ(ColumnSetupType,AbEntry),EQ(VisibilityCheck,false))",0);
					}
					else if (sObjectName.CompareTo("Opportunity") == 0)
					{
						oList = oColSetupAccess.ReadList("AND(EQ(ColumnSetupType,Opportunity),EQ(VisibilityCheck,false))",0);
					}
					else if (sObjectName.CompareTo("CSCase") == 0)
					{
						oList = oColSetupAccess.ReadCSCaseColumnSetupList();
					}
					else if (sObjectName.CompareTo("Campaign") == 0)
					{
						oList = oColSetupAccess.ReadCampaignColumnSetupList();
					}

					string sBestRightColSetupKey = "";

					Valraria.Data.UserAccess oUserAccess = oAddressBookMaster.CreateUserAccess(sLoginString);
					OptionAccess oOptionAccess = oAddressBookMaster.CreateOptionAccess(sLoginString);

					// Both checks run for every setup without breaking, so the last match in list
					// order wins. The owner id from UserOrGroupKeyToId is not upper-cased, so it
					// must already match the upper-cased sOwnerId exactly.
					foreach (ColumnSetup oColSetup in oList)
					{
						if (oColSetup.Name.Value.ToUpper().CompareTo(sName) == 0
							&& oColSetup.Owner.Value.Length == 0)
						{
							sBestRightColSetupKey = oColSetup.Key;
						}
						if (oColSetup.Name.Value.ToUpper().CompareTo(sName) == 0
							&& OptionAccess.UserOrGroupKeyToId(oColSetup.Owner.Value).CompareTo(sOwnerId) == 0)
						{
							sColSetupKey = oColSetup.Key;
						}
					}

					if (0 == sColSetupKey.Length)
					{
						sColSetupKey = sBestRightColSetupKey;
					}
				}
			}

			// An empty result is cached too. Because an empty cached value counts as missing,
			// resolution repeats on the next call.
			p.Session[sSessionKey] = sColSetupKey;
			return sColSetupKey;
		}

		/// <summary>
		/// The context comes from session "_context", otherwise from appSettings "Context"
		/// upper-cased. The default argument is evaluated first, so a missing "Context" setting
		/// yields an empty string even when the session holds a value. An invalid context stores a
		/// localized error and login page LoginAdmin.aspx in session, then redirects to Error.aspx;
		/// a valid one is written back to "_context".
		/// </summary>
		public static string GetPortalContext(System.Web.UI.Page p) 
		{
			string sContext = "";
			try
			{
				sContext = GetSessionVariableString(p, "_context", System.Configuration.ConfigurationSettings.AppSettings["Context"].ToUpper());
			}
			catch
			{
				sContext = "";
			}
			if (sContext.CompareTo("MA_PARTNER") != 0 &&
				sContext.CompareTo("MA_CUSTOMER") != 0)
			{
				StrResourceMgr objStrResourceMgr = (StrResourceMgr)p.Session["StringResourceManager"];
				string s = objStrResourceMgr.GetString(-1, @"MSG_LoginErrorBadContext");
				p.Session["lastErrorException"] = s;
				p.Session["errorLoginPage"] = "LoginAdmin.aspx";
				// Response.Redirect with only a URL ends the response by throwing, so callers
				// continue only for a valid context.
				p.Response.Redirect("Error.aspx");
			}
			else
			{
				p.Session["_context"] = sContext;
			}
			return sContext;
		}

		/// <summary>
		/// Session "_subcontext" is used, otherwise appSettings "SubContext" upper-cased. The
		/// default is computed before the lookup, so a missing setting throws even when the session
		/// has a value.
		/// </summary>
		public static string GetPortalSubContext(System.Web.UI.Page p) 
		{
			return GetSessionVariableString(p, "_subcontext", System.Configuration.ConfigurationSettings.AppSettings["SubContext"].ToUpper());
		}

		/// <summary>
		/// Context and subcontext are concatenated, for example "MA_PARTNER" followed by the
		/// subcontext. The result is the ApplicationCode in the config queries above.
		/// </summary>
		public static string GetPortalExtendedContext(System.Web.UI.Page p)
		{
			return GetPortalContext(p) + GetPortalSubContext(p);
		}

		/// <summary>
		/// GetPortalContext sets "LoginAdmin.aspx" here when the context is invalid; otherwise
		/// "Default.aspx" is the default.
		/// </summary>
		public static string GetErrorLoginPage(System.Web.UI.Page p) 
		{
			return GetSessionVariableString(p, "errorLoginPage", "Default.aspx");
		}

		/// <summary>
		/// Caches in "eventsCalendarUser" the key of the first user whose UserId is MASTER. If
		/// there is none, an empty string is returned and the lookup repeats on the next call.
		/// </summary>
		public static string GetEventsCalendarUser(System.Web.UI.Page p) 
		{
			string sEventsCalendarUser = GetSessionVariableString(p, "eventsCalendarUser", "");
			
			if (sEventsCalendarUser.Length == 0) 
			{
				Valraria.Data.AddressBookMaster oAbMaster = (Valraria.Data.AddressBookMaster)p.Session["maxAb"];
				Valraria.Data.UserAccess oUserAccess = oAbMaster.CreateUserAccess(p.Session["loginString"].ToString());
				Valraria.Data.UserList ulist = oUserAccess.ReadList("EQ(UserId,\"MASTER\")",0);
				IEnumerator osenum = ulist.GetEnumerator();
				if (osenum.MoveNext()) 
				{
					sEventsCalendarUser = ((Valraria.Data.User)osenum.Current).Key;
					p.Session["eventsCalendarUser"] = sEventsCalendarUser.ToString();
				}			
			}
			
			return sEventsCalendarUser;
		}

		/// <summary>
		/// A missing value gives "0", and a non-numeric or out-of-range value also falls back to 0.
		/// </summary>
		public static int GetCustomerServiceInitialQueue(System.Web.UI.Page p) 
		{
			int iQueue = 0;
			string sQueue = GetSessionVariableString(p, "customerServiceInitialQueue", "0");
			try
			{
				iQueue = Convert.ToInt32(sQueue);
			}
			catch
			{
				iQueue = 0;
			}

			return iQueue;
		}

		/// <summary>
		/// Parsed the same way as the initial queue: missing or unparsable gives 0.
		/// </summary>
		public static int GetCustomerServiceInitialOrigin(System.Web.UI.Page p) 
		{
			int iOrigin = 0;
			string sOrigin = GetSessionVariableString(p, "customerServiceInitialOrigin", "0");
			try
			{
				iOrigin = Convert.ToInt32(sOrigin);
			}
			catch
			{
				iOrigin = 0;
			}

			return iOrigin;
		}

		/// <summary>
		/// Converts the session user id to a user key through MaxData.GetUserKeyByID. An empty id,
		/// or any failure in the lookup, yields an empty string.
		/// </summary>
		public static string GetCustomerServiceInitialAssignedTo(System.Web.UI.Page p) 
		{
			string sKey = "";
			string sId = GetSessionVariableString(p, "customerServiceInitialAssignedTo", "");
			try
			{
				if (0 < sId.Length)
				{
					Valraria.Data.UserAccess oAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateUserAccess(p.Session["loginString"].ToString());
					sKey = MaxData.GetUserKeyByID(p, oAccess, sId);
				}
			}
			catch
			{
				sKey = "";
			}
			
			return sKey;
		}

		/// <summary>
		/// Same id-to-key conversion as the assigned-to value, read from
		/// "customerServiceInitialOwner".
		/// </summary>
		public static string GetCustomerServiceInitialOwner(System.Web.UI.Page p) 
		{
			string sOwner = "";
			string sId = GetSessionVariableString(p, "customerServiceInitialOwner", "");
			try
			{
				if (0 < sId.Length)
				{
					Valraria.Data.UserAccess oAccess = ((Valraria.Data.AddressBookMaster)p.Session["maxAb"]).CreateUserAccess(p.Session["loginString"].ToString());
					sOwner = MaxData.GetUserKeyByID(p, oAccess, sId);
				}
			}
			catch
			{
				sOwner = "";
			}
			
			return sOwner;
		}

		/// <summary>
		/// The same default is used both when the key is missing and when its value does not parse.
		/// </summary>
		public static int GetCustomerServiceInitialStatus(System.Web.UI.Page p) 
		{
			int iStatus = 57999;
			string sStatus = GetSessionVariableString(p, "customerServiceInitialStatus", "57999");
			try
			{
				iStatus = Convert.ToInt32(sStatus);
			}
			catch
			{
				iStatus = 57999;
			}

			return iStatus;
		}

		/// <summary>
		/// These getters return the named session value as a string, or an empty string when the
		/// key is missing.
		/// </summary>
		public static string GetCustomerServiceNoteCategory(System.Web.UI.Page p) 
		{
			return GetSessionVariableString(p, "customerServiceNoteCategory", "");
		}

		public static string GetCustomerServiceDocCategory(System.Web.UI.Page p) 
		{
			return GetSessionVariableString(p, "customerServiceDocCategory", "");
		}

		public static string GetOpportunityNoteCategory(System.Web.UI.Page p) 
		{
			return GetSessionVariableString(p, "opportunityNoteCategory", "");
		}

		public static string GetOpportunityDocCategory(System.Web.UI.Page p) 
		{
			return GetSessionVariableString(p, "opportunityDocCategory", "");
		}

		public static string GetOpportunityDefaultTeamId(System.Web.UI.Page p) 
		{
			return GetSessionVariableString(p, "opportunityDefaultTeam", "");
		}

		public static string GetOpportunityDefaultTeamLeaderId(System.Web.UI.Page p) 
		{
			return GetSessionVariableString(p, "opportunityDefaultTeamLeader", "");
		}

		public static string GetAbEntryNoteCategory(System.Web.UI.Page p) 
		{
			return GetSessionVariableString(p, "abentryNoteCategory", "");
		}

		public static string GetAbEntryDocCategory(System.Web.UI.Page p) 
		{
			return GetSessionVariableString(p, "abentryDocCategory", "");
		}

		/// <summary>
		/// Replaces each apostrophe with a fixed marker before URL-encoding, so the result has no
		/// apostrophe and can sit inside a single-quoted JavaScript literal. DecodeJS undoes the
		/// two steps in reverse order.
		/// </summary>
		public static string EncodeJS(System.Web.UI.Page p, string s)
		{
			string sEnc = "";
			sEnc = p.Server.UrlEncode(s.Replace("'","hd@tu^de27sgb4"));
			return sEnc;
		}

		/// <summary>
		/// URL-decodes first, then restores the apostrophes, reversing the order used by EncodeJS.
		/// </summary>
		public static string DecodeJS(System.Web.UI.Page p, string s)
		{
			string sEnc = "";
			sEnc = p.Server.UrlDecode(s);
			sEnc = sEnc.Replace("hd@tu^de27sgb4","'");
			return sEnc;
		}

		public static string GetOpportunityUdfSettings(System.Web.UI.Page p) 
		{
			return GetSessionVariableString(p, "opportunityUdfSettings", "");
		}

		/// <summary>
		/// Uses a null check rather than try/catch. A present value of any type is returned through
		/// ToString, and only a missing key gives sDefault.
		/// </summary>
		public static string GetSessionVariableString(System.Web.UI.Page p, string sVariable, string sDefault)
		{
			string s = "";
			if (p.Session[sVariable] != null)
			{
				s = p.Session[sVariable].ToString();
			}
			else
			{
				s = sDefault;
			}
			return s;
		}

		/// <summary>
		/// Returns the stored bool, or bDefault when the key is missing or not a bool. The result
		/// is written back every time, so afterwards the session holds a bool under that key.
		/// </summary>
		public static bool GetSessionVariableBool(System.Web.UI.Page p, string sVariable, bool bDefault)
		{
			bool bReturn = bDefault;
			try
			{
				bReturn = (bool)p.Session[sVariable];
			}
			catch (Exception ex)
			{ 
			}
			p.Session[sVariable] = bReturn;
			return bReturn;
		}

		/// <summary>
		/// Returns the context-specific type id, or 0 for another context, although
		/// GetPortalContext redirects in that case.
		/// </summary>
		public static int GetInterestsTypeId(System.Web.UI.Page p) 
		{
			int iId = 0;
			string sContext = GetPortalContext(p);
			if (sContext.CompareTo("MA_PARTNER") == 0)
			{
				iId = 57996;
			}
			else if (sContext.CompareTo("MA_CUSTOMER") == 0)
			{
				iId = 57995;
			}

			return iId;
		}

        /// <summary>
        /// Sets the session property CultureForSorting
        /// </summary>
        /// <param name="p">Page to get session from</param>
        /// <param name="lcid">integer value that represents a .NET Culture LCID</param>
        public static void SetCultureForSorting(Page p, object lcid)
        {
            try
            {
                // The "as string" cast gives null for a non-string such as a boxed int, so
                // int.Parse throws and the catch stores the thread LCID. For example, "1033"
                // stores 1033, while the int 1033 stores the current culture's LCID.
                p.Session[CultureForSortingSessionID] = int.Parse(lcid as string);
            }
            catch
            {
                // if for some reason the value isnt set, use the current thread default
                p.Session[CultureForSortingSessionID] = System.Threading.Thread.CurrentThread.CurrentCulture.LCID; 
            }
        }

        /// <summary>
        /// Returns .net locale id (LCID).
        /// </summary>
        /// <returns>Sesson value - or current thread value</returns>
        public static int GetCultureForSorting(Page p)
        {
            try
            {
                // Unboxing fails on a missing or non-int value, falling back to the thread
                // culture's LCID without storing it.
                return (int)p.Session[CultureForSortingSessionID];
            }
            catch
            {
                return System.Threading.Thread.CurrentThread.CurrentCulture.LCID;
            }
        }

		/// <summary>
		/// These tests compare GetCurrentPageId with the fixed ids 0 to 5. The value −1 never
		/// matches any of them.
		/// </summary>
		public static bool IsCurrentPageOpportunity(Page p) 
		{
			return (0 == GetCurrentPageId(p));
		}

		public static bool IsCurrentPageLead(Page p) 
		{
			return (1 == GetCurrentPageId(p));
		}

		public static bool IsCurrentPageEvent(Page p) 
		{
			return (2 == GetCurrentPageId(p));
		}

		public static bool IsCurrentPageNews(Page p) 
		{
			return (3 == GetCurrentPageId(p));
		}

		public static bool IsCurrentPageCase(Page p) 
		{
			return (4 == GetCurrentPageId(p));
		}

		public static bool IsCurrentPageKBase(Page p) 
		{
			return (5 == GetCurrentPageId(p));
		}

		/// <summary>
		/// Returns −1 when "_selectedShortcut" is missing or not an integer.
		/// </summary>
		public static int GetCurrentPageId(Page p) 
		{
			int iPageId = -1;
			try
			{
				iPageId = int.Parse(p.Session["_selectedShortcut"].ToString());
			}
			catch (Exception ex)
			{
				iPageId = -1;
			}
			return iPageId;
		}

		/// <summary>
		/// The three overloads copy one DataRow column into a ref field as a string, bool or int. A
		/// DBNull value, a missing column (the indexer throws) or a parse failure restores the
		/// value the field had on entry.
		/// </summary>
		private static void SetConfigValueFromFile(System.Data.DataRow oRow, ref string ConfigField, string sFieldName)
		{
			string sField = ConfigField;
			try
			{
				if(oRow[sFieldName] != System.DBNull.Value)
				{
					ConfigField = oRow[sFieldName].ToString();
				}
				else
				{
					// Throwing sends a DBNull value through the same catch path that restores the
					// original value.
					throw new Exception();
				}
			}
			catch (Exception ex)
			{ 
				ConfigField = sField;
			}
		}

		private static void SetConfigValueFromFile(System.Data.DataRow oRow, ref bool ConfigField, string sFieldName)
		{
			bool bField = ConfigField;
			try
			{
				if(oRow[sFieldName] != System.DBNull.Value)
				{
					ConfigField = bool.Parse(oRow[sFieldName].ToString());
				}
				else
				{
					throw new Exception();
				}
			}
			catch (Exception ex)
			{ 
				ConfigField = bField;
			}
		}

		private static void SetConfigValueFromFile(System.Data.DataRow oRow, ref int ConfigField, string sFieldName)
		{
			int iField = ConfigField;
			try
			{
				if(oRow[sFieldName] != System.DBNull.Value)
				{
					ConfigField = int.Parse(oRow[sFieldName].ToString());
				}
				else
				{
					throw new Exception();
				}
			}
			catch (Exception ex)
			{ 
				ConfigField = iField;
			}
		}
	
		/// <summary>
		/// Reads config/customcscasewizards.xml under the application path into a DataSet. It
		/// builds one wizard per CSCaseWizard row that has a non-empty Id and MenuOption, copying
		/// each column through SetConfigValueFromFile. A row that throws is skipped. A missing file
		/// or table ends loading, and the method returns what was collected, possibly an empty
		/// list.
		/// </summary>
		public static ArrayList LoadCustomCaseWizardData(Page p)
		{
			ArrayList aryWizards = new ArrayList();
			
			try
			{
				string sConfig = p.Request.PhysicalApplicationPath + "/config/customcscasewizards.xml";
				System.Data.DataSet dsWizards = new System.Data.DataSet("CustomCSCaseWizards");
				dsWizards.ReadXml(sConfig);

				foreach (System.Data.DataRow row in dsWizards.Tables["CSCaseWizard"].Rows)
				{
					try
					{
						// DBNull converts to an empty string, so rows with null Id or MenuOption
						// are skipped as well.
						if (0 < row["Id"].ToString().Length &&
							0 < row["MenuOption"].ToString().Length)
						{
							// The wizard is built with the session's StrResourceMgr; every field
							// below keeps that initial value when its column is absent or invalid.
							CustomCSCaseWizard oWizard = new CustomCSCaseWizard((StrResourceMgr)p.Session["StringResourceManager"]);

							// make sure every items is valid
							SetConfigValueFromFile(row, ref oWizard.Id, "Id");
							SetConfigValueFromFile(row, ref oWizard.MenuOption, "MenuOption");
							SetConfigValueFromFile(row, ref oWizard.DefaultOrigin, "DefaultOrigin");
							SetConfigValueFromFile(row, ref oWizard.DefaultType, "DefaultType");
							SetConfigValueFromFile(row, ref oWizard.DefaultProduct, "DefaultProduct");
							SetConfigValueFromFile(row, ref oWizard.DefaultCategory, "DefaultCategory");
							SetConfigValueFromFile(row, ref oWizard.DefaultPriority, "DefaultPriority");
							SetConfigValueFromFile(row, ref oWizard.DefaultSeverity, "DefaultSeverity");
							SetConfigValueFromFile(row, ref oWizard.DefaultAssignedTo, "DefaultAssignedTo");
							SetConfigValueFromFile(row, ref oWizard.DefaultOwner, "DefaultOwner");
							SetConfigValueFromFile(row, ref oWizard.DefaultQueue, "DefaultQueue");
							SetConfigValueFromFile(row, ref oWizard.ShowOrigin, "ShowOrigin");
							SetConfigValueFromFile(row, ref oWizard.ShowType, "ShowType");
							SetConfigValueFromFile(row, ref oWizard.ShowProduct, "ShowProduct");
							SetConfigValueFromFile(row, ref oWizard.ShowCategory, "ShowCategory");
							SetConfigValueFromFile(row, ref oWizard.ShowPriority, "ShowPriority");
							SetConfigValueFromFile(row, ref oWizard.ShowSeverity, "ShowSeverity");
							SetConfigValueFromFile(row, ref oWizard.MandatoryOrigin, "MandatoryOrigin");
							SetConfigValueFromFile(row, ref oWizard.MandatoryType, "MandatoryType");
							SetConfigValueFromFile(row, ref oWizard.MandatoryProduct, "MandatoryProduct");
							SetConfigValueFromFile(row, ref oWizard.MandatoryCategory, "MandatoryCategory");
							SetConfigValueFromFile(row, ref oWizard.OriginPrompt, "OriginPrompt");
							SetConfigValueFromFile(row, ref oWizard.TypePrompt, "TypePrompt");
							SetConfigValueFromFile(row, ref oWizard.ProductPrompt, "ProductPrompt");
							SetConfigValueFromFile(row, ref oWizard.CategoryPrompt, "CategoryPrompt");
							SetConfigValueFromFile(row, ref oWizard.PriorityPrompt, "PriorityPrompt");
							SetConfigValueFromFile(row, ref oWizard.SeverityPrompt, "SeverityPrompt");
							SetConfigValueFromFile(row, ref oWizard.SubjectPrompt, "SubjectPrompt");
							SetConfigValueFromFile(row, ref oWizard.UdfPrompt1, "UdfPrompt1");
							SetConfigValueFromFile(row, ref oWizard.UdfTypeId1, "UdfTypeId1");
							SetConfigValueFromFile(row, ref oWizard.MandatoryUdf1, "MandatoryUdf1");
							SetConfigValueFromFile(row, ref oWizard.DefaultUdf1, "DefaultUdf1");
							SetConfigValueFromFile(row, ref oWizard.UdfPrompt2, "UdfPrompt2");
							SetConfigValueFromFile(row, ref oWizard.UdfTypeId2, "UdfTypeId2");
							SetConfigValueFromFile(row, ref oWizard.MandatoryUdf2, "MandatoryUdf2");
							SetConfigValueFromFile(row, ref oWizard.DefaultUdf2, "DefaultUdf2");
							SetConfigValueFromFile(row, ref oWizard.UdfPrompt3, "UdfPrompt3");
							SetConfigValueFromFile(row, ref oWizard.UdfTypeId3, "UdfTypeId3");
							SetConfigValueFromFile(row, ref oWizard.MandatoryUdf3, "MandatoryUdf3");
							SetConfigValueFromFile(row, ref oWizard.DefaultUdf3, "DefaultUdf3");
							SetConfigValueFromFile(row, ref oWizard.DescriptionPrompt1, "DescriptionPrompt1");
							SetConfigValueFromFile(row, ref oWizard.DescriptionPrompt2, "DescriptionPrompt2");
							SetConfigValueFromFile(row, ref oWizard.HeaderStep1, "HeaderStep1");
							SetConfigValueFromFile(row, ref oWizard.HeaderStep2, "HeaderStep2");
							SetConfigValueFromFile(row, ref oWizard.HeaderStep3, "HeaderStep3");

							aryWizards.Add(oWizard);
						}
					}
					catch (Exception ex)
					{
						continue;
					}
				}

			}
			catch
			{
			}
			
			
			return aryWizards;
		}

        /// <summary>
        /// Copies the options into an ArrayList, sorts them with OptionsComparer and refills the
        /// same list object, so callers keep their reference. ArrayList.Sort is not stable, so
        /// options that compare equal may change order.
        /// </summary>
        public static void SortOptionList(ref Valraria.Data.OptionList oOptionList)
        {
            ArrayList aryList = new ArrayList(oOptionList.Count);
            foreach (Valraria.Data.Option oOption in oOptionList)
            {
                aryList.Add(oOption);
            }
            aryList.Sort(new Valraria.External.Comparers.OptionsComparer());
            oOptionList.Clear();
            foreach (object o in aryList)
            {
                oOptionList.Add((Valraria.Data.Option)o);
            }
        }

		/// <summary>
		/// Returns true at once when neither right is requested. Otherwise it reads the groups of
		/// session "currentUser" and grants each right whose context group appears among them. It
		/// returns true when any requested right is found; for example, checking both rights passes
		/// with either group alone. Any failure while reading returns false, and a context other
		/// than MA_PARTNER or MA_CUSTOMER grants nothing.
		/// </summary>
		public static bool AssertAccessGroupMembership(
			Page p, 
			bool bCheckConfigRight, 
			bool bCheckAdminRight
			)
		{

			bool bOk = false;
			bool bConfigRight = false;
			bool bAdminRight = false;

			if (false == bCheckConfigRight
				&& false == bCheckAdminRight)
			{
				return true;
			}

			try
			{
				Valraria.Data.UserAccess oUserAccess = ((AddressBookMaster)p.Session["maxAb"]).CreateUserAccess(p.Session["loginString"].ToString());
				GroupList oList = oUserAccess.ReadGroupList((User)p.Session["currentUser"]);
				// The context is upper-cased here before comparison, so a lower-case "_context"
				// value still matches.
				string sContext= p.Session["_context"].ToString().ToUpper();
				foreach (Group g in oList) 
				{
					if (sContext.CompareTo("MA_PARTNER") == 0)
					{
						if (g.InternalGroupId.ToString().CompareTo(GroupNameAdminPartner) == 0)
						{
							bAdminRight = true;
						}

						if (g.InternalGroupId.ToString().CompareTo(GroupNameConfigPartner) == 0)
						{
							bConfigRight = true;
						}
					}
					else if (sContext.CompareTo("MA_CUSTOMER") == 0)
					{
						if (g.InternalGroupId.ToString().CompareTo(GroupNameAdminCustomer) == 0)
						{
							bAdminRight = true;
						}

						if (g.InternalGroupId.ToString().CompareTo(GroupNameConfigCustomer) == 0)
						{
							bConfigRight = true;
						}
					}
					
				}
			}
			catch (Exception ex)
			{ 
				return false;
			}

			if ((bCheckConfigRight && true == bConfigRight)
				|| (bCheckAdminRight && true == bAdminRight))
			{
				bOk = true;
			}
			return bOk;
		}

		#endregion
	}

	#endregion
}
