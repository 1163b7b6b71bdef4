/*
 * Drives a pair of previous/next image buttons that step through an ordered list of keys. The list
 * lives in session under "KeyList": AddKeyList stores it, and the constructor restores it on later
 * requests, so it survives postbacks. EnableButtons disables the arrow at either end of the list,
 * and GetPreviousKey/GetNextKey return the neighbouring key.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
    public class ArrowButtonManager
    {
        private ImageButton m_PrevButton;
        private ImageButton m_NextButton;
        private ArrayList m_KeyList;
        private HttpSessionState m_Session;
        private Page m_Page;


        private ArrowImageUrlManager m_ImageUrls;

        public ArrowButtonManager(Page page, ImageButton PrevNoteButton, ImageButton NextNoteButton)
        {
            m_PrevButton = PrevNoteButton;
            m_NextButton = NextNoteButton;
            m_ImageUrls = new ArrowImageUrlManager();
            m_Session = page.Session;
            m_Page = page;

            if (m_Session["KeyList"] != null)
                m_KeyList = (ArrayList)m_Session["KeyList"];
        }
        public void AddKeyList(ArrayList KeyList)
        {
            m_KeyList = KeyList;
            m_Session["KeyList"] = KeyList;
        }
        public void SetImagePath(String ImagePath)
        {
            m_ImageUrls.SetImagePath(ImagePath);
        }
        private void EnableArrowButton(ImageButton ArrowButton, bool DoEnable)
        {
            // A disabled arrow keeps the default cursor and gets the image that
            // ArrowImageUrlManager returns for the disabled state.
            if (DoEnable)
                ArrowButton.Style["cursor"] = "pointer";
            else
                ArrowButton.Style["cursor"] = "default";

            ArrowButton.ImageUrl = "../" + m_Page.ResolveClientUrl(m_ImageUrls.GetImageUrl(ArrowButton, DoEnable));
            ArrowButton.Enabled = DoEnable;
        }
        public string GetPreviousKey(string CurrentKey)
        {
            // Returns CurrentKey unchanged when it is first in the list, absent, or the list is
            // empty; in [A,B,C] the previous of A is A and the previous of C is B. m_KeyList must
            // already be set, because a null list throws here. The loop starts at 1 so that k-1
            // stays in range, and the first match wins if keys repeat.
            string key = CurrentKey;

            if (m_KeyList.Count > 0)
            {
                for (int k = 1; k < m_KeyList.Count; k++)
                {
                    if (m_KeyList[k] as string == CurrentKey)
                    {
                        key = m_KeyList[k - 1] as string;
                        break;
                    }
                }
            }

            return key;
        }

        public string GetNextKey(string CurrentKey)
        {
            // Mirrors GetPreviousKey: the loop stops one short of the end so that k+1 stays in
            // range, and the last key returns itself.
            string keyNext = CurrentKey;

            if (m_KeyList.Count > 0)
            {
                for (int k = 0; k < m_KeyList.Count - 1; k++)
                {
                    if (m_KeyList[k] as string == CurrentKey)
                    {
                        keyNext = m_KeyList[k + 1] as string;
                        break;
                    }
                }
            }

            return keyNext;
        }
        public void EnableButtons(string CurrentKey)
        {
            // With no current key or no list, both arrows are disabled, which also keeps the index
            // reads below from failing.
            if (CurrentKey == null || CurrentKey == string.Empty || m_KeyList == null || m_KeyList.Count == 0)
            {
                EnableArrowButton(m_PrevButton, false);
                EnableArrowButton(m_NextButton, false);
                return;
            }


            if (m_KeyList[0] as string == CurrentKey)
                EnableArrowButton(m_PrevButton, false);
            else
                EnableArrowButton(m_PrevButton, true);

            if (m_KeyList[m_KeyList.Count - 1] as string == CurrentKey)
                EnableArrowButton(m_NextButton, false);
            else
                EnableArrowButton(m_NextButton, true);
        }
    }
}
