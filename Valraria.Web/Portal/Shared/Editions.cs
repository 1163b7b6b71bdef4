/*
 * Determines the installed edition and answers which features it enables. The edition code is read
 * from a value under the local machine registry, mapped to eEditions, cached in the session and
 * mirrored in a static field shared by all requests. The feature checks call getEdition and then
 * test that static field. The parameterless variants use the session of HttpContext.Current, so
 * they need a request with session state.
 */
using System;
using System.Web.SessionState;
using Valraria.Administrator;
using System.Xml.XPath;
using Valraria.Data;

namespace Valraria.Portal.Shared
{
	public class Editions
	{
		public Editions()
		{
			
		}

		/// <summary>
		/// Because this field is static, one value is shared by every session and thread, and each
		/// successful getEdition call overwrites it.
		/// </summary>
		private static eEditions m_CurrentEdition = eEditions.EdNone;

		public enum eEditions
		{
			EdNone = -1,
			EdStandardServer = 60,
			EdStandardClient = 61,
			EdProfessionalServer = 40,
			EdProfessionalClient = 41,
			EdEnterpriseServer = 50,
			EdEnterpriseClient = 51,
			BasicCC = 70,
			EnterpriseSFA = 71,
			MaxPartnerCloud = 72
		}

		private const int ED_STD_SERV = 60;
		private const int ED_STD_CLIENT = 61;
		private const int ED_PRO_SERV = 40;
		private const int ED_PRO_CLIENT = 41;
		private const int ED_ENT_SERV = 50;
		private const int ED_ENT_CLIENT = 51;
		private const string REG_KEY_PATH = @"SOFTWARE\Valraria Software\Valraria\Settings";
		private const string REG_KEY_NAME = "Installation Type";
		private const string KB_KEY_NAME = "KB Type";
		private const int KB_AVAILABLE_VALUE = 106;
        
		public static eEditions getEdition(HttpSessionState aSession)
		{
			try 
			{
				// A missing, empty or EdNone entry triggers a registry read, so an EdNone result
				// is retried on every call; a stored value of another type throws, and the catch
				// returns EdNone.
				if(aSession["_ValrariaEdition"] == null || aSession["_ValrariaEdition"].Equals("") || (eEditions) aSession["_ValrariaEdition"]==eEditions.EdNone)
				{
                   
					m_CurrentEdition = getEditionFromReg();
					aSession["_ValrariaEdition"] = m_CurrentEdition;
				}
				else
				{
					
					m_CurrentEdition = (eEditions) aSession["_ValrariaEdition"];
				}
			}

			catch(Exception) 
			{
				// On this path the static field keeps its previous value.
				return eEditions.EdNone;
			}
			
			return m_CurrentEdition;
		}
        
		public static eEditions getEdition()
		{
			return getEdition(System.Web.HttpContext.Current.Session);
		}

		private static eEditions getEditionFromReg()
		{
			try 
			{
				Microsoft.Win32.RegistryKey rkMachine =	Microsoft.Win32.Registry.LocalMachine.OpenSubKey(REG_KEY_PATH, false);
                
				//Check to make sure we got the registery keys. 
				if (rkMachine != null && rkMachine.GetValue(REG_KEY_NAME) != null) 
				{
					// A non-numeric value throws and ends in EdNone. For example, "50" maps to
					// EdEnterpriseServer, while codes the switch does not list, including the
					// enum's 70 to 72, give EdNone.
					switch(int.Parse (rkMachine.GetValue(REG_KEY_NAME).ToString()))
					{
						case ED_PRO_SERV : return eEditions.EdProfessionalServer;
						case ED_PRO_CLIENT : return eEditions.EdProfessionalClient;
						case ED_ENT_SERV : return eEditions.EdEnterpriseServer;
						case ED_ENT_CLIENT : return eEditions.EdEnterpriseClient;
						case ED_STD_SERV : return eEditions.EdStandardServer;
						case ED_STD_CLIENT : return eEditions.EdStandardClient;
						default : return eEditions.EdNone;
					}
				}
				else 
				{
					return eEditions.EdNone;	
				}
                    
			}
			catch (Exception) 
			{
				return eEditions.EdNone; 
	 		}
		}

		public static eEditions InstalledDorviRaEdition
		{
			get
			{
				return getEdition();
			}
		}

		/// <summary>
		/// Case-insensitive suffix match on the server name, for example "HOST\valraria" returns
		/// true. Null returns false.
		/// </summary>
		public static bool IsSqlExprValrariaServer(string dbServer) 
		{
			if (dbServer != null && dbServer.ToUpper().EndsWith("\\VALRARIA"))
				return true;
			else
				return false;
		}
	
		/// <summary>
		/// True only for the enterprise server and client editions; the check ignores getEdition's
		/// return value and tests the static field that the call just set.
		/// </summary>
		public static bool isTerritoryManagementAvailable(HttpSessionState aSession)
		{
			getEdition(aSession);
			if(m_CurrentEdition == eEditions.EdEnterpriseServer  || m_CurrentEdition == eEditions.EdEnterpriseClient)
				return true;
			return false;
		}

		public static bool isKnowledgeBaseAvailable(HttpSessionState aSession)
		{
            // Returns true whatever the session holds, without reading the edition.
            return true;
		}

		public static bool isCampaignFaxPrintAvailable(HttpSessionState aSession)
		{
			getEdition(aSession);
			if(m_CurrentEdition == eEditions.EdEnterpriseServer || m_CurrentEdition == eEditions.EdEnterpriseClient)
				return true;
			return false;
		}

		public static bool isReporterAvailable(HttpSessionState aSession)
		{
			getEdition(aSession);
			// Admits the professional and enterprise editions, both client and server.
			if(m_CurrentEdition == eEditions.EdProfessionalClient || m_CurrentEdition == eEditions.EdProfessionalServer || m_CurrentEdition == eEditions.EdEnterpriseClient || m_CurrentEdition == eEditions.EdEnterpriseServer)
				return true;
			return false;
		}
		
		public static bool isWindowsAuthenticationAvailable(HttpSessionState aSession)
		{
			return true;
		}


        /// <summary>
        /// Unlike the other checks, this one admits only the enterprise server edition.
        /// </summary>
        public static bool IsQuotaManagementAvailable()
        {
            return (InstalledDorviRaEdition == eEditions.EdEnterpriseServer);
        }

		public static bool IsKnowledgeBaseAvailable()
		{
			return isKnowledgeBaseAvailable(System.Web.HttpContext.Current.Session);
		}
		public static bool IsWindowsAuthenticationAvailable()
		{
			return isWindowsAuthenticationAvailable(System.Web.HttpContext.Current.Session);
		}

		public static bool IsReporterAvailable()
		{
			return isReporterAvailable(System.Web.HttpContext.Current.Session);
		}

		public static bool IsCampaignFaxPrintAvailable()
		{
			return isCampaignFaxPrintAvailable(System.Web.HttpContext.Current.Session);
		}

		public static bool IsTerritoryManagementAvailable()
		{
			return isTerritoryManagementAvailable(System.Web.HttpContext.Current.Session);
		}

		public static bool IsAdvancedSecurityAvailable()
		{
			// Reads the static field after getEdition(), so like the other parameterless checks it
			// needs HttpContext.Current with a session.
			getEdition();
			bool isAdvAvailable = (m_CurrentEdition == eEditions.EdEnterpriseServer  || m_CurrentEdition == eEditions.EdEnterpriseClient);
			return isAdvAvailable;
		}

	}
}
