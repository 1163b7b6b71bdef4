using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Collections;
using System.Web.SessionState;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// This controls defines a previous/next note arrow control used to 
	/// spool through a list of records on a screen. Note that you must 
	/// manually set the EnableArrowButtons, PreviousArrowClick, and 
	/// NextArrowClick functions to make this control work.
	/// </summary>
	public class ArrowButtonManager {
		// There are 2 arrow buttons
		private ImageButton m_PrevButton;
		private ImageButton m_NextButton;

		// This list stores the list of keys to search
		private ArrayList m_KeyList;

		// This refers to the page's ViewState. We store KeyList there.
		private System.Web.UI.StateBag m_ViewState;
		private System.Web.SessionState.HttpSessionState m_Session;

		private ArrowImageUrlManager m_ImageUrls;

		/// <summary>
		/// The key list survives postbacks in ViewState, so it is scoped to this page instance.
		/// </summary>
		public ArrowButtonManager(System.Web.UI.StateBag ViewState,
			System.Web.UI.WebControls.ImageButton PrevNoteButton,
			System.Web.UI.WebControls.ImageButton NextNoteButton
			) {	
			m_PrevButton = PrevNoteButton;
			m_NextButton = NextNoteButton;
			m_ImageUrls = new ArrowImageUrlManager();
			m_ViewState = ViewState;

			if (m_ViewState["KeyList"] != null)
				m_KeyList = (ArrayList) m_ViewState["KeyList"];
		}

		/// <summary>
		/// This overload keeps the key list in Session, so every page using this constructor shares
		/// the single "KeyList" entry.
		/// </summary>
		public ArrowButtonManager(System.Web.SessionState.HttpSessionState Session,
			System.Web.UI.WebControls.ImageButton PrevNoteButton,
			System.Web.UI.WebControls.ImageButton NextNoteButton
			)
		{	
			m_PrevButton = PrevNoteButton;
			m_NextButton = NextNoteButton;
			m_ImageUrls = new ArrowImageUrlManager();
			m_Session = Session;

			if (m_Session["KeyList"] != null)
				m_KeyList = (ArrayList) m_Session["KeyList"];
		}
		/// <summary>
		/// This function stores the KeyList in ViewState. You *MUST* call this
		/// function before calling EnableButtons or things won't work.
		/// </summary>
		/// <param name="KeyList"></param>
		public void AddKeyList(ArrayList KeyList) {
			m_KeyList = KeyList;
			// Storage follows the constructor used: Session if one was given, otherwise ViewState.
			if(m_Session != null)
				m_Session["KeyList"] = KeyList;
			else
				m_ViewState["KeyList"] = KeyList;
		}

		/// <summary>
		/// This function allows the path of the image urls to be changed. The path should contain
		/// the files "arrow-n.gif", "arrow-s.gif", "arrow-e.gif", and "arrow-w.gif".
		/// </summary>
		/// <param name="ImagePath">The path for the image files</param>
		public void SetImagePath(string ImagePath) {
			m_ImageUrls.SetImagePath(ImagePath);
		}


		private void EnableArrowButton(ImageButton ArrowButton, bool DoEnable) {
			if (DoEnable) 
				ArrowButton.Style["cursor"] = "pointer";
			else {
				ArrowButton.Style["cursor"] = "default";
			}
			ArrowButton.ImageUrl = m_ImageUrls.GetImageUrl(ArrowButton, DoEnable);
			ArrowButton.Enabled = DoEnable;
		}

		/// <summary>
		/// This function returns the ID of the element in the list before CurrentKey.
		/// Proper working of this control depends on this function, so if you change your
		/// search key list, you should subclass this control and override this function.
		/// </summary>
		/// <param name="CurrentKey">Key of the current note</param>
		/// <returns></returns>
		public string GetPreviousKey(string CurrentKey) {
			// Returns CurrentKey unchanged when it is the first key or not in the list, so the
			// caller stays on the same record.
			string PrevKey = CurrentKey;
			
			// m_KeyList is null until AddKeyList runs or a stored list is found, and then this
			// line throws.
			if (m_KeyList.Count > 0) {
				// Starts at 1 because the first key has no predecessor.
				for (int i=1; i<m_KeyList.Count; i++) {
					if (m_KeyList[i] as string == CurrentKey) {
						PrevKey = m_KeyList[i-1] as string;
						break;
					}
				}
			}
			return PrevKey;
		}


		/// <summary>
		/// This function returns the ID of the element in the list after CurrentKey.
		/// Proper working of this control depends on this function, so if you change your
		/// search key list, you should subclass this control and override this function.
		/// </summary>
		/// <param name="CurrentKey">Key of the current note</param>
		/// <returns></returns>
		public string GetNextKey(string CurrentKey) {
			string NextKey = CurrentKey;

			if (m_KeyList.Count > 0) {
				// Stops one before the end because the last key has no successor; for
				// ["a","b","c"], GetNextKey("c") returns "c".
				for (int i=0; i<m_KeyList.Count - 1; i++) {
					if (m_KeyList[i] as string == CurrentKey) {
						NextKey = m_KeyList[i+1] as string;
						break;
					}
				}
			}
			return NextKey;
		}

		/// <summary>
		/// This function enables the arrow buttons based on the order of
		/// the notes returned by the given query. Note that we assume that
		/// KeyList has at least one entry.
		/// </summary>
		public void EnableButtons(string CurrentKey) {
			// With no current record both arrows are disabled and the key list is never read, so
			// an empty list is fine here.
			if (CurrentKey == null || CurrentKey == String.Empty) {
				EnableArrowButton(m_PrevButton, false);
				EnableArrowButton(m_NextButton, false);
				return;
			}

			// An empty key list throws ArgumentOutOfRangeException here, hence the
			// at-least-one-entry rule.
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
