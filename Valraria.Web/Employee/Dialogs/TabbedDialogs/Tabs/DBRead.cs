/*
 * Loads user-defined field definition lists for an entry and keeps them in the ASP.NET session of
 * a page, with one session slot for the regular list and one for the system list. Each constructor
 * stores the master, login string and page, and derives both session keys from the given id. The
 * Get methods read through an access object created on first use, cache the result, and then
 * return whatever the slot holds. The Clear methods empty one slot so that the next Get reads from
 * the database again.
 */
using Valraria.Data;
using Valraria.Web;
using Valraria.Web.UI;
using System.Linq;
using System.Web.UI;
using System.Xml.Linq;
using System.Web.UI.HtmlControls;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    public class DBRead
    {
        private string defListSessionId;
        private string sysDefListSessionId;

        private UdfAccess eUdfAccess = null;
        private DetailFieldAccess dfAccess = null;
        private AddressBookMaster Master = null;
        private string LoginString = null;
        private Page ParentPage = null;

        //it is needed to cache UDF information
        private string UDFDefListSessionID
        {
            set
            {
                defListSessionId = value;
                // The system key is the given id plus "_sys", so an id of "abc" gives "abc_sys"
                // and the two lists never share a slot.
                sysDefListSessionId = defListSessionId + "_sys";
            }
        }

        public DBRead(Page parentPage, AddressBookMaster master, string loginString, string SessionId)
        {
            Master = master;
            LoginString = loginString;
            ParentPage = parentPage;

            UDFDefListSessionID = SessionId;
        }

        public DBRead(MaxContentControl parentPage, AddressBookMaster master, string loginString, string SessionId)
        {
            Master = master;
            LoginString = loginString;
            // Session state is reached through the page that hosts the control.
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

        // caching to the object allow keeping aspx page code lighter and make it independent from actual data source type
        public UdfDefinitionList GetUdfDefList(string entryKey, bool evenEmpty, bool forceDBRead)
        {
            // With forceDBRead set, the database is read and the cached list is overwritten even
            // when one is already stored.
            if (forceDBRead || !IsInCache(defListSessionId))
            {
                if (eUdfAccess == null)
                {
                    // The access object is created once per DBRead and reused by later forced or
                    // uncached reads.
                    eUdfAccess = Master.CreateUdfAccess(LoginString);
                    eUdfAccess.SetObjectCulture(MaxData.GetPortalCultureString());
                }
                UdfDefinitionList readList = eUdfAccess.ReadUdfDefinitionAndUdfList(entryKey, evenEmpty);

                eUdfAccess.PropagateInactiveFolders(readList);

                if (readList != null)
                {
                    AddToCache(defListSessionId, readList);
                }
                else
                {
                    // A null read is cached as an empty list, so the Get never returns null for
                    // it, and later calls skip the database until the slot is cleared or a read is
                    // forced.
                    AddToCache(defListSessionId, new UdfDefinitionList());
                }
            }

            return (UdfDefinitionList)GetFromCache(defListSessionId);
        }

        public UdfDefinitionList GetSysUdfDefList(string entryKey, bool evenEmpty, bool forceDBRead)
        {
            if (forceDBRead || !IsInCache(sysDefListSessionId))
            {
                if (dfAccess == null)
                {
                    // The system list uses a separate detail-field access object but follows the
                    // same caching path.
                    dfAccess = Master.CreateDetailFieldAccess(LoginString);
                    dfAccess.SetObjectCulture(MaxData.GetPortalCultureString());
                }
                UdfDefinitionList readList = (UdfDefinitionList)dfAccess.ReadUdfDefinitionAndUdfList(entryKey, evenEmpty);

                if (readList != null)
                {
                    AddToCache(sysDefListSessionId, readList);
                }
                else
                {
                    AddToCache(sysDefListSessionId, new UdfDefinitionList());
                }
            }

            return (UdfDefinitionList)GetFromCache(sysDefListSessionId);
        }

        public void ClearUdfDefList()
        {
            // Only the regular slot is removed, and the system list stays cached.
            ClearCache(defListSessionId);
        }

        public void ClearSysUdfDefList()
        {
            ClearCache(sysDefListSessionId);
        }

        private bool IsInCache(string sesID)
        {
            // A key counts as cached only when its session value is non-null.
            return ParentPage.Session[sesID] != null;
        }

        private void AddToCache(string sesID, object obj)
        {
            ParentPage.Session.Add(sesID, obj);
        }

        private object GetFromCache(string sesID)
        {
            return ParentPage.Session[sesID];
        }

        private void ClearCache(string sesID)
        {
            ParentPage.Session.Remove(sesID);
        }
    }
}
