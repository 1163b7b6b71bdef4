using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Valraria;
using Valraria.Data;

namespace Valraria.Wireless
{
    /// <summary>
    /// Holds one address-book entry per row, keyed by AbEntry.ToAbEntryKey. Removed entries stay as
    /// rows with IsRemove set, so their flags can come back.
    /// </summary>
    public class LoggingDetailSession
    {
        private DataTable     m_LdTable;
		/// <summary>
		/// m_EmailList is compared with each new recipient list to find which addresses were added.
		/// </summary>
		private List<string>  m_EmailList; // List of email addresses that make up the TO

        private bool          m_DefLogNote;
        private bool          m_DefSaveDoc;

        private string        m_ParentKey;

        public LoggingDetailSession()
        {
            m_LdTable = CreateLoggingDetailsTable();
	        m_EmailList = new List<string>();

  	        m_ParentKey = null;
        }

        public LoggingDetailSession Clone()
        {
            LoggingDetailSession copy = new LoggingDetailSession();
            copy.m_EmailList.AddRange(m_EmailList);
            copy.m_DefLogNote = this.m_DefLogNote;
            copy.m_DefSaveDoc = this.m_DefSaveDoc;
            copy.m_ParentKey = this.m_ParentKey;

            DataRow newRow; 
            foreach (DataRow row in m_LdTable.Rows)
            {
                newRow = copy.m_LdTable.NewRow();
                for (int i=0; i<m_LdTable.Columns.Count; i++)
                {
                    newRow[i] = row[i];
                }
                copy.m_LdTable.Rows.Add(newRow);
            }

            return copy;
        }

        public string ParentKey
        {
            get { return m_ParentKey; }
            set { m_ParentKey = value; }
        }

        public bool DefaultLogNoteOption
        {
            get { return m_DefLogNote; }
            set { m_DefLogNote = value; }
        }

        public bool DefaultSaveDocOption
        {
            get { return m_DefSaveDoc; }
            set { m_DefSaveDoc = value; }
        }

        public DataTable LoggingDetailTable
        {
            get { return m_LdTable; }
        }

        private DataTable CreateLoggingDetailsTable()
        {
            DataTable dt = new DataTable("LoggingDetails");
            dt.Columns.Add("Key", typeof(string));
            dt.Columns.Add("AbKey", typeof(string));
            dt.Columns.Add("Email", typeof(string));
            dt.Columns.Add("DisplayName", typeof(string));
            dt.Columns.Add("IsLogNote", typeof(bool));
            dt.Columns.Add("IsSaveDoc", typeof(bool));
            dt.Columns.Add("IsRemove", typeof(bool));
            dt.PrimaryKey = new[] { dt.Columns["Key"] };

            return dt;
        }

        /// <summary>
        /// Brings the table in line with the current recipient list. Only addresses that are new
        /// since the last call are looked up. Dropped addresses leave the list, but their rows are
        /// not changed here.
        /// </summary>
        public void Update(List<string> emailList, bool defIsLogNote, bool defIsSaveDoc, AbEntryAccess abAccess, EmailAccess emailAccess)
        {
            DataRow pRow;
			if(!String.IsNullOrEmpty(m_ParentKey))
			{
				// The parent row uses m_ParentKey as its Key, with an empty AbKey and Email.
				// IsRecipient is therefore never true for it.
				pRow = m_LdTable.Rows.Find(m_ParentKey);
				if (pRow == null)
				{
					pRow = m_LdTable.NewRow();
					pRow["Key"] = m_ParentKey;
					pRow["AbKey"] = "";
					pRow["DisplayName"] =  "Current Entry";
					pRow["Email"] = "";
					pRow["IsLogNote"]   = false;
					pRow["IsSaveDoc"]   = false;
					pRow["IsRemove"]    = false;

					m_LdTable.Rows.Add(pRow);
				}
			}

            List<string> nEmails = new List<string>();
            List<string> dEmails = new List<string>();

            //Get list of AbEntries that need to be deleted
			//These are the AbEntry of the email addresses that have been removed (those that are in the Session email list bur not the passed email list)
            foreach (string ee in m_EmailList)
            {
                if (!emailList.Contains(ee)) dEmails.Add(ee);
            }

            // Removals are done in a second loop because m_EmailList can't be changed while it is
            // being enumerated.
            foreach (string ee in dEmails)
            {
                m_EmailList.Remove(ee);
            }

            //Get list of AbEntries that need to be added
			//These are the AbEntry for the email addresses that are being added 
            foreach (string ee in emailList )
            {
                // Skips addresses already tracked, and repeats in emailList. Example: old {a,b}
                // and new {b,c} give a deleted and c added.
                if (!m_EmailList.Contains(ee))
                {
                    nEmails.Add(ee);
					m_EmailList.Add(ee);
                }
            }

			List<string> abs;
            string abKey;
            DataRow row;

			foreach(string ee in nEmails)
			{ 
				abs = GetAbEntriesFromEmail(ee, emailAccess);

				foreach (string skey in abs)
				{
					abKey = AbEntry.ToAbEntryKey(skey);
					row = m_LdTable.Rows.Find(abKey);

					if (row == null) 
					{
						row = m_LdTable.NewRow();
						row["Key"] = abKey;
						row["AbKey"] = skey;
						row["Email"] = ee;
						row["IsLogNote"] = defIsLogNote;
						row["IsSaveDoc"] = defIsSaveDoc;
						// An entry with no display name is never added. It will be looked up again
						// only if its address is dropped and then comes back.
						row["IsRemove"] = false; // need email list to decide

						//Find the display name for the requested AbEntry Key
						string dispName = Valraria.Wireless.MaxData.getEntryName(abAccess, skey);

						//Add ONLY, if the Display Name is valid!
						if (dispName != null) 
						{
							row["DisplayName"] = dispName;
							m_LdTable.Rows.Add(row);
						}
					}
					else
					{
						//AbEntry already exists, check if remove flag is enable
						if ((bool)row["IsRemove"] == true)
						{
							row["IsRemove"] = false;
							row["IsLogNote"] = defIsLogNote;
							row["IsSaveDoc"] = defIsSaveDoc;
							row["Email"] = ee;
						}

					}
				} 
			}
        }

        /// <summary>
        /// True only when the entry's row has an email that is still in the recipient list. A row
        /// added by hand with an email that is not in the list is not counted.
        /// </summary>
        public bool IsRecipient(string abKey)
        {
            string email = null;
            DataRow row = m_LdTable.Rows.Find(AbEntry.ToAbEntryKey(abKey));
            if (row != null)
            {
                email = row["Email"].ToString();
            }
            
			if ( !String.IsNullOrEmpty(email) && m_EmailList.Contains(email) ) return true;

            return false;
        }



         /// <summary>
        /// Add the AbEntry into the Logging AbEntryList.
        /// </summary>
        public void AddLoggingAbEntry(String abKey, String abName, String email, bool isLogNote, bool isSaveDoc)
        {
            // The row is written only when the entry is not already a recipient or its row is
            // flagged as removed, so an active recipient's existing flags are kept.
            //Convert the orginal AbKey to a Unique Key which distinguishs IsLinked AbKey as well.
            String ldKey = AbEntry.ToAbEntryKey(abKey);
            DataRow row = m_LdTable.Rows.Find(ldKey);
            if (!IsRecipient(abKey) || (row != null && Equals(row["IsRemove"], true)))
            {
                if (row == null)
                {
                    row = m_LdTable.NewRow();
                    row["Key"] = ldKey;

                    m_LdTable.Rows.Add(row);
                }

                row["AbKey"] = abKey;
                row["DisplayName"] = abName;
                row["Email"] = email;
                row["IsLogNote"] = isLogNote;
                row["IsSaveDoc"] = isSaveDoc;
                row["IsRemove"] = false;
            }
        }

        /// <summary>
        /// This only sets a flag, so Update or AddLoggingAbEntry can bring the row back.
        /// </summary>
        public void RemoveLoggingAbEntry(String abKey)
        {
            DataRow row = m_LdTable.Rows.Find(AbEntry.ToAbEntryKey(abKey));
            if (row != null)
                row["IsRemove"] = true;
        }

        public void UpdateLoggingAbEntry(String abKey, bool isLogNote, bool isSaveDoc)
        {
            DataRow row = m_LdTable.Rows.Find(AbEntry.ToAbEntryKey(abKey));

            if (row != null)
            {
                row["IsLogNote"] = isLogNote;
                row["IsSaveDoc"] = isSaveDoc;
            }
        }

		/// <summary>
		/// Converts the ArrayList filled by the data layer. Every item must be a string, or the
		/// foreach cast throws.
		/// </summary>
		private List<string> GetAbEntriesFromEmail(String email, EmailAccess emailAccess)
		{
            ArrayList l = new ArrayList();
			emailAccess.ReadAbEntryKeyListForEmailAddress(email, ref l);

            List<string> ll = new List<string>();
            foreach (string key in l)
            {
                ll.Add(key);
            }
            return ll;
		}
    }
}
