/*
 * Keeps two UDF definition lists in the page's ASP.NET session. Each is stored under a
 * caller-given key or that key plus "_sys". A Get call reads from the database only when forced or
 * when the session has no entry. The data access object for each list is created from the master
 * and login string on first use. The Clear methods remove an entry, so the next Get reads it
 * again.
 */
#region Using

using System.Web.UI;
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;

#endregion

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	public class DBRead
	{
		#region Private Global Members
		private UdfAccess eUdfAccess;
		private DetailFieldAccess dfAccess;
		private string defListSessionId;
		private string sysDefListSessionId;
		private AddressBookMaster Master;
		private string LoginString;
		private Page ParentPage;

		/// <summary>
		/// Both cache keys come from this setter, so every constructor has to set it.
		/// </summary>
		private string UDFDefListSessionID
		{
			set
			{
				defListSessionId = value;
				sysDefListSessionId = defListSessionId + "_sys";
			}
		}
		#endregion


		public DBRead(MaxContentControl parentPage, AddressBookMaster master, string loginString, string SessionId)
		{
			Master = master;
			LoginString = loginString;
			ParentPage = parentPage.Page;
			UDFDefListSessionID = SessionId;
		}

		public DBRead(MaxPage parentPage, AddressBookMaster master, string loginString, string SessionId)
		{
			Master = master;
			LoginString = loginString;
			ParentPage = parentPage;
			UDFDefListSessionID = SessionId;
		}

		/// <summary>
		/// A stored null counts as missing, so in that case every call goes back to the database.
		/// </summary>
		public UdfDefinitionList GetUdfDefList(string entryKey, bool evenEmpty, bool forceDBRead)
		{
			if (forceDBRead || !IsInCache(defListSessionId))
			{
				if (eUdfAccess == null)
				{
					eUdfAccess = Master.CreateUdfAccess(LoginString);

				}
				AddToCache(defListSessionId, eUdfAccess.ReadUdfDefinitionAndUdfList(entryKey, evenEmpty));
			}

			return (UdfDefinitionList)GetFromCache(defListSessionId);

		}

		/// <summary>
		/// Works like GetUdfDefList, but uses a DetailFieldAccess and the "_sys" session key.
		/// </summary>
		public UdfDefinitionList GetSysUdfDefList(string entryKey, bool evenEmpty, bool forceDBRead)
		{
			if (forceDBRead || !IsInCache(sysDefListSessionId))
			{
				if (dfAccess == null)
				{
					dfAccess = Master.CreateDetailFieldAccess(LoginString);
				}
				AddToCache(sysDefListSessionId, dfAccess.ReadUdfDefinitionAndUdfList(entryKey, evenEmpty));
			}

			return (UdfDefinitionList)GetFromCache(sysDefListSessionId);
		}

		public void ClearUdfDefList()
		{
			ClearCache(defListSessionId);
		}

		public void ClearSysUdfDefList()
		{
			ClearCache(sysDefListSessionId);
		}

		private bool IsInCache(string sesID)
		{
			return (ParentPage.Session[sesID] != null);
		}

		private void AddToCache(string sesID, object obj)
		{
			ParentPage.Session.Add(sesID, obj);
		}

		private object GetFromCache(string sesID)
		{
			return (ParentPage.Session[sesID]);
		}

		private void ClearCache(string sesID)
		{
			ParentPage.Session.Remove(sesID);
		}


	}

}
