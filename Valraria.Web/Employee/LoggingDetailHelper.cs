/*
 * Wraps one LoggingDetailSession object kept in ASP.NET session state under a key the caller
 * chooses. The constructor loads the object from that key or creates a new one, and the properties
 * and most methods then read or change that object in memory. SaveLoggingDetailSession writes it
 * back under the key. UpdateDefaultLoggingOptions is the only other method that saves, so a newly
 * created object reaches the session only through one of these two calls. Entries added without
 * explicit options take the object's current default note and document options.
 */
using System.Data;
using System.Collections.Generic;
using System.Web.SessionState;
using Valraria;
using Valraria.Administrator;
using Valraria.Data;

namespace Valraria.Employee
{
	/// <summary>
	/// Helper class to make use of the LoggingDetailSession class easier
	/// </summary>
    public class LoggingDetailHelper
    {
        //------------------------------------------
        // Private field(s)
        //------------------------------------------
        private HttpSessionState m_Session;
        /// <summary>
        /// The session key for this helper's object; helpers with different keys keep separate
        /// objects.
        /// </summary>
        private string m_Id;
        private LoggingDetailSession m_LoggingDetail;

        //------------------------------------------
        // Public properties
        //------------------------------------------
        public bool DefaultLogNoteOption
        {
            get { return m_LoggingDetail.DefaultLogNoteOption; }
        }

        public bool DefaultSaveDocOption
        {
            get { return m_LoggingDetail.DefaultSaveDocOption; }
        }

        public List<string> ParentKeys { get { return m_LoggingDetail.ParentKeys; } }

        public DataTable LoggingDetailTable
        {
            get { return m_LoggingDetail.LoggingDetailTable; }
        }

        // This is a filtered view for the table.
        public DataView LoggingDetailView
        {
            // A new DataView is built on each read. Rows whose IsRemove column is true stay in
            // LoggingDetailTable but are left out of this view.
            get
            {
                DataView view = new DataView();
                view.Table = m_LoggingDetail.LoggingDetailTable;
                view.RowFilter = "IsRemove = false";

                return view;
            }
        }


        //--------------------------
        // Public method(s)
        //--------------------------

        // Clear the LoggingDetailSession information
        public static void Clear(HttpSessionState pageSession, string loggingDetailSessionId)            
        {
            // Static form of ClearLoggingDetailSession for callers without a helper; an absent key
            // is left alone.
            if (pageSession[loggingDetailSessionId] != null)
            {
                pageSession.Remove(loggingDetailSessionId);
            }
        }
        
        public void ClearLoggingDetailSession()
        {
            if (m_Session[m_Id] != null)
            {
                m_Session.Remove(m_Id);
            }
        }

        // Save the LoggingDetailSession
        public void SaveLoggingDetailSession()
        {
            // The indexer replaces a value that is already stored; Add is used only for a key not
            // yet present.
            if (m_Session[m_Id] != null)
            {
                m_Session[m_Id] = m_LoggingDetail;
            }
            else
            {
                m_Session.Add(m_Id, m_LoggingDetail);
            }
        }

        public void UpdateDefaultLoggingOptions(bool defLogNote, bool defSaveDoc)
        {
            UpdateDefaultLoggingOptions(defLogNote, defSaveDoc, null);
        }

        /// <summary>
        /// parentKeys are appended to the keys already held, not swapped in, and duplicates are not
        /// filtered here; null leaves the keys unchanged. The options and keys are saved to the
        /// session before the method returns.
        /// </summary>
        public void UpdateDefaultLoggingOptions(bool defLogNote, bool defSaveDoc, string[] parentKeys)
        {
            m_LoggingDetail.DefaultLogNoteOption = defLogNote;
            m_LoggingDetail.DefaultSaveDocOption = defSaveDoc;

            if (parentKeys != null)
            {
                m_LoggingDetail.ParentKeys.AddRange(parentKeys);
            }

            SaveLoggingDetailSession();
        }

        public bool IsRecipient(string abKey)
        {
            return m_LoggingDetail.IsRecipient(abKey);
        }

        public void Update(List<string> emailList, 
            AbEntryAccess abAccess, EmailAccess emailAccess)
        {
            Update(emailList, abAccess, emailAccess, null);
        }

        public void Update(List<string> emailList,
            AbEntryAccess abAccess, EmailAccess emailAccess, MxAbAccess parentAccess)
        {
            // New entries from emailList get the stored default options. parentAccess is null when
            // the three-argument overload is used.
            m_LoggingDetail.Update(emailList,
                m_LoggingDetail.DefaultLogNoteOption, 
                m_LoggingDetail.DefaultSaveDocOption,
                abAccess, emailAccess, parentAccess);
        }

        public void AddLoggingAbEntry(string abKey, string abName, string email)
        {
            m_LoggingDetail.AddLoggingAbEntry(abKey, abName, email, DefaultLogNoteOption, DefaultSaveDocOption);
        }

        public void RemoveLoggingAbEntry(string abKey)
        {
            m_LoggingDetail.RemoveLoggingAbEntry(abKey);
        }

        public void UpdateLoggingAbEntry(string abKey, bool isLogNote, bool isSaveDoc)
        {
            m_LoggingDetail.UpdateLoggingAbEntry(abKey, isLogNote, isSaveDoc);
        }

        //------------------------
        // Constructors
        //------------------------
        public LoggingDetailHelper(HttpSessionState pageSession, string loggingDetailSessionId)
		{
            m_Session = pageSession;
            m_Id = loggingDetailSessionId;

            if (m_Session[m_Id] != null)
            {
                m_LoggingDetail = (LoggingDetailSession)m_Session[m_Id];
            }
            else
            {
                m_LoggingDetail = new LoggingDetailSession();
            }

		}

        /// <summary>
        /// Shares the source helper's session under a new key. Any object already stored under that
        /// key is removed, and the clone is not stored until SaveLoggingDetailSession is called.
        /// </summary>
        public LoggingDetailHelper(
            LoggingDetailHelper copyFromHelper, string loggingDetailSessionId)
		{

            m_Session = copyFromHelper.m_Session;
            m_Id = loggingDetailSessionId;

            if (m_Session[m_Id] != null)
            {
                m_Session.Remove(m_Id);
            }

            m_LoggingDetail = copyFromHelper.m_LoggingDetail.Clone();
		}
    }
}
