/*
 * Gives a page access to one LoggingDetailSession held in ASP.NET session state under an id the
 * caller supplies. The constructors either load the stored object, start a fresh one, or clone
 * another helper's data under a new id. The properties and entry methods then read and change that
 * in-memory object. A freshly created object is not in session state until
 * SaveLoggingDetailSession runs. UpdateDefaultLoggingOptions calls it itself, but the add, remove
 * and update entry methods do not.
 */
using System;
using System.Collections.Generic;
using System.Web.SessionState;
using System.Data;
using Valraria.Wireless;

namespace Valraria.Wireless
{
    public class LoggingDetailHelper
    {
        HttpSessionState m_Session;
        string m_Id;
        LoggingDetailSession m_LoggingDetail;

        public LoggingDetailHelper(HttpSessionState pageSession, string loggingDetailSessionId)
        {
            m_Session = pageSession;
            m_Id = loggingDetailSessionId;
            
            // When nothing is stored under the id, a new empty object is used, but it is not put
            // into session state here.
            if (m_Session[m_Id] != null)
            {
                m_LoggingDetail = (LoggingDetailSession)m_Session[m_Id];
            }
            else
            {
                m_LoggingDetail = new LoggingDetailSession();
            }
        }

        public LoggingDetailHelper(LoggingDetailHelper copyFromHelper, string loggingDetailSessionId)
        {
            m_Session = copyFromHelper.m_Session;
            m_Id = loggingDetailSessionId;

            // Any object already stored under the target id is dropped, so the clone below
            // replaces it on the next save.
            if (m_Session[m_Id] != null)
            {
                m_Session.Remove(m_Id);
            }

            // Clone copies the rows, the email list, the default options and the parent key, so
            // later changes made through this helper leave the source's data unchanged.
            m_LoggingDetail = copyFromHelper.m_LoggingDetail.Clone();
        }


        public bool DefaultLogNoteOption
        {
            get { return m_LoggingDetail.DefaultLogNoteOption; }
        }

        public bool DefaultSaveDocOption
        {
            get { return m_LoggingDetail.DefaultSaveDocOption; }
        }

        public string ParentKey
        {
            get { return m_LoggingDetail.ParentKey; }
        }

        public DataTable LoggingDetailTable
        {
            get { return m_LoggingDetail.LoggingDetailTable; }
        }

        public DataView LoggingDetailView
        {
            get
            { 
                // A new view is built on every read. The filter hides rows that
                // RemoveLoggingAbEntry flagged; those rows stay in the table and still appear in
                // LoggingDetailTable.
                DataView dv = new DataView();
                dv.Table = m_LoggingDetail.LoggingDetailTable;
                dv.RowFilter = "IsRemove = false";
                return dv;
            }
        }

        /// <summary>
        /// Does the same as ClearLoggingDetailSession, for callers that have no helper instance.
        /// </summary>
        public static void Clear(HttpSessionState pageSession, string loggingDetailSessionId)
        {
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

        public void SaveLoggingDetailSession()
        {
            // Overwrites the stored entry when one exists, otherwise adds it.
            if (m_Session[m_Id] != null)
            {
                m_Session[m_Id] = m_LoggingDetail;
            }
            else
            {
                m_Session.Add(m_Id, m_LoggingDetail);
            }
        }

        public void UpdateDefaultLoggingOptions(Boolean defLogNote, Boolean defSaveDoc, string parentKey)
        {
            m_LoggingDetail.DefaultLogNoteOption = defLogNote;
            m_LoggingDetail.DefaultSaveDocOption = defSaveDoc;
            m_LoggingDetail.ParentKey = parentKey;
            SaveLoggingDetailSession();
        }

        public void UpdateDefaultLoggingOptions(Boolean defLogNote, Boolean defSaveDoc)
        {
            // Passing null clears any earlier parent key, so Update will then add no parent row.
            UpdateDefaultLoggingOptions(defLogNote, defSaveDoc, null);
        }

        public bool IsRecipient(string abKey)
        {
            // Returns true only when the entry has a row whose email is non-empty and still in the
            // current email list.
            return m_LoggingDetail.IsRecipient(abKey);
        }

        public void Update(List<string> emailList, Valraria.Data.AbEntryAccess abAccess, Valraria.Data.EmailAccess emailAccess)
        {
            // Rows created for newly added addresses take the stored default options.
            m_LoggingDetail.Update(emailList, m_LoggingDetail.DefaultLogNoteOption, m_LoggingDetail.DefaultSaveDocOption, abAccess, emailAccess);
        }

        /// <summary>
        /// Add the AbEntry into the Logging AbEntryList.
        /// </summary>
        public void AddLoggingAbEntry(String abKey, String abName, String email)
        {
            // An entry that is already an active recipient keeps its existing flags. Otherwise it
            // is added, or reactivated, with the stored default options.
            m_LoggingDetail.AddLoggingAbEntry(abKey, abName, email, DefaultLogNoteOption, DefaultSaveDocOption);
        }

        /// <summary>
        /// Remove the AbEntry from the Logging AbEntryList
        /// </summary>
        public void RemoveLoggingAbEntry(String abKey)
        {
            // Only sets the row's removal flag; an unknown key does nothing.
            m_LoggingDetail.RemoveLoggingAbEntry(abKey);
        }

        public void UpdateLoggingAbEntry(String abKey, bool isLogNote, bool isSaveDoc)
        {
            // Has no effect when the entry has no row.
            m_LoggingDetail.UpdateLoggingAbEntry(abKey, isLogNote, isSaveDoc);
        }
    }
}
