/*
 * Keeps a list of on/off flags, one per ID. SetState updates the first entry whose ID matches or
 * appends a new one, GetState reads a flag back, and ClearSelected turns off the flags that are
 * set on entries marked as folders.
 */
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Valraria.Employee
{
    public class CompanyLibraryStatusManager : ArrayList
    {
        /// <summary>
        /// IDs are matched by exact string equality and only the first match is updated, so
        /// repeated SetState calls with one ID never add a second entry.
        /// </summary>
        public void SetState(string ID, bool State)
        {
            foreach (CompanyLibraryItemStatus element in this)
            {
                if (element.ID == ID)
                {
                    element.State = State;
                    return;
                }
            }
            this.Add(new CompanyLibraryItemStatus(ID, State));
        }

        /// <summary>
        /// An ID with no entry reads as false, the same as an entry explicitly set to false.
        /// </summary>
        public bool GetState(string ID)
        {
            foreach (CompanyLibraryItemStatus element in this)
            {
                if (element.ID == ID)
                    return element.State;
            }
            return false;
        }

        bool IsExist(string ID)
        {
            foreach (CompanyLibraryItemStatus element in this)
            {
                if (element.ID == ID)
                    return true;
            }

            return false;
        }
        public void ClearSelected()
        {
            foreach (CompanyLibraryItemStatus element in this)
            {
                if (element.IsFolder && element.State == true)
                    element.State = false;
            }
        }

    }

    public class CompanyLibraryItemStatus
    {
        public string ID;
        public bool IsFolder;
        public bool State;

        /// <summary>
        /// Entries built here keep IsFolder false, so ClearSelected leaves them alone unless
        /// IsFolder is set elsewhere.
        /// </summary>
        public CompanyLibraryItemStatus(string sID, bool bState)
        {
            ID = sID;
            State = bState;
        }
    }
}
