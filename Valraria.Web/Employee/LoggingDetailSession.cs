using System;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web.SessionState;
using Valraria.Data;



namespace Valraria.Employee
{
	/// <summary>
	/// Per-session record of who gets a logged note or saved document when an email is sent, keyed
	/// by the "Key" column; rows are flagged with IsRemove rather than deleted so their choices
	/// survive a recipient being re-added.
	/// </summary>
	public class LoggingDetailSession
	{

		private DataTable m_LdTable;
		private List<string> m_EmailList;
		private bool m_DefLogNote;
		private bool m_DefSaveDoc;
		private List<string> m_ParentKeys;

		public LoggingDetailSession()
		{
			m_LdTable = CreateLoggingDetailsTable();
			m_EmailList = new List<string>();
            m_ParentKeys = new List<string>();
		}

        /// <summary>
        /// Deep copy: lists and table rows are copied value by value, so edits to the clone never
        /// reach this session's table.
        /// </summary>
        public LoggingDetailSession Clone()
        {
            LoggingDetailSession LdSession = new LoggingDetailSession();

            LdSession.m_EmailList.AddRange(m_EmailList);
            LdSession.m_DefLogNote = m_DefLogNote;
            LdSession.m_DefSaveDoc = m_DefSaveDoc;
            LdSession.m_ParentKeys.AddRange(m_ParentKeys);

            DataRow newRow;
            foreach (DataRow row in m_LdTable.Rows)
            {
                newRow = LdSession.m_LdTable.NewRow();
                // Copies by column index, which works because both tables come from
                // CreateLoggingDetailsTable and share the same column order.
                for (int i = 0; i < m_LdTable.Columns.Count; i++)
                {
                    newRow[i] = row[i];
                }
                LdSession.m_LdTable.Rows.Add(newRow);
            }

            return LdSession;
        }

        public List<string> ParentKeys
        {
            get { return m_ParentKeys;  }
            set { m_ParentKeys = value;  }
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
			DataTable ldTable = new DataTable("LoggingDetails");

			ldTable.Columns.Add("Key", typeof(string));
			ldTable.Columns.Add("AbKey", typeof(string));
			ldTable.Columns.Add("Email", typeof(string));
			ldTable.Columns.Add("DisplayName", typeof(string));
			ldTable.Columns.Add("IsLogNote", typeof(bool));
			ldTable.Columns.Add("IsSaveDoc", typeof(bool));
			ldTable.Columns.Add("IsRemove", typeof(bool));

            // Key is the primary key, so Rows.Find works on it and adding a second row with the
            // same Key throws.
            ldTable.PrimaryKey = new DataColumn[] { ldTable.Columns["Key"] };

			return ldTable;
		}

        /// <summary>
        /// Add entries in emailList to LoggingDetails table.  Entries that were in the table previously and are not in the 
        /// emailList array will be marked to be removed from the table.  Only entries not previously in the LoggingDetails
        /// table will be checked in the AB. 
        /// </summary>
        /// <param name="emailList"></param>
        /// <param name="abAccess"></param>
        /// <param name="emailAccess"></param>
        /// <param name="parentAccess"></param>
        public void Update(List<string> emailList, bool defIsLogNote, bool defIsSaveDoc, AbEntryAccess abAccess,
            EmailAccess emailAccess, MxAbAccess parentAccess)
		{

            // Parent rows use the raw parent key as both Key and AbKey and have an empty Email, so
            // Update never treats them as removed recipients.
            if (m_ParentKeys.Count > 0)
            {
                OpportunityAccess opptAccess = null;
                CSCaseAccess caseAccess = null;
                // The first parent key decides how parentAccess is cast; every parent key is
                // assumed to be of the same type. Types other than case and opportunity
                // leave DisplayName null.
                if (ObjectType.GetObjectType(m_ParentKeys[0]) == ObjectType.CsCase)
                {
                    caseAccess = (CSCaseAccess)parentAccess;
                }
                else if (ObjectType.GetObjectType(m_ParentKeys[0]) == ObjectType.Opportunity)
                {
                    opptAccess = (OpportunityAccess)parentAccess;
                }

                foreach (string parentKey in m_ParentKeys)
                {
                    DataRow newRow = m_LdTable.Rows.Find(parentKey);
                    if (newRow == null)
                    {
                        string customerName = null;

                        if (opptAccess != null)
                        {
                            OpportunityList opptList = opptAccess.ReadList(MxSearchString.MakeKEY(parentKey));
                            if (opptList != null && opptList.Count > 0)
                            {
                                customerName = opptList[0].Objective.Value;
                                
                            }
                        }
                        else if (caseAccess != null)
                        {
                            CSCaseList caseList = caseAccess.ReadList(MxSearchString.MakeKEY(parentKey));
                            if (caseList != null && caseList.Count > 0)
                            {
                                customerName = caseList[0].CaseNumber.Value;
                            }
                        }

                        newRow = m_LdTable.NewRow();
                        newRow["Key"] = parentKey;
                        newRow["AbKey"] = parentKey;
                        newRow["DisplayName"] = customerName;
                        newRow["Email"] = "";
                        newRow["IsLogNote"] = defIsLogNote;
                        newRow["IsSaveDoc"] = defIsSaveDoc;
                        newRow["IsRemove"] = false;
                        m_LdTable.Rows.Add(newRow);
                    }
                }
            }


			List<string> addedEmails = new List<string>();
			List<string> removedEmails = new List<string>();
			
			// Search for emails existing in the saved email list that are not in the new email list.
			foreach (string email in m_EmailList)
			{
				// Linear Contains on each list makes this O(n*m), which is fine for recipient
				// lists of normal size.
				if (!emailList.Contains(email))
				{
					removedEmails.Add(email);
				}
			}
			
			// Remove each of the removed emails from the session email list.
			foreach (string email in removedEmails)
			{
				m_EmailList.Remove(email);

				// Flag the rows of the removed email so they leave the view; a re-add clears the flag.
				foreach (DataRow row in m_LdTable.Rows)
				{
					if (row["Email"].ToString() == email)
					{
						row["IsRemove"] = true;
					}
				}
			}
			
			// Search for emails existing in the new email list that are not in the session email list.
			foreach (string email in emailList)
			{
				if (!m_EmailList.Contains(email))
				{
					addedEmails.Add(email);

					// Add them to the session email list.
					m_EmailList.Add(email);
				}
			}

			foreach (string email in addedEmails)
			{
				// One email can map to several address-book entries, and each one gets its own
				// row.
				List<string> abKeys = GetAbEntriesFromEmail(email, emailAccess);
				foreach (string abKey in abKeys)
				{
					string ldKey = AbEntry.ToAbEntryKey(abKey);
					DataRow newRow = m_LdTable.Rows.Find(ldKey);
					if (newRow == null)
					{
						newRow = m_LdTable.NewRow();
						newRow["Key"] = ldKey;
						newRow["AbKey"] = abKey;
						newRow["Email"] = email;
						newRow["IsLogNote"] = defIsLogNote;
						newRow["IsSaveDoc"] = defIsSaveDoc;
						newRow["IsRemove"] = false;

						// Get the display name
						string displayName = MaxData.getEntryName(abAccess, abKey);
						// A new entry with no display name is never added, so it will be looked up
						// again only if the email drops out and comes back.
						if (displayName != null)
						{
							newRow["DisplayName"] = displayName;
							m_LdTable.Rows.Add(newRow);
						}
					}
					else if ((bool)newRow["IsRemove"] == true)
					{
						// If the row found should exist in the logging details, but is marked for removal,
						// mark it "not for removal"
						
						newRow["IsRemove"] = false;

						// Also, by default, new rows marked not for removal should become default log/save.
						newRow["IsLogNote"] = defIsLogNote;
						newRow["IsSaveDoc"] = defIsSaveDoc;

						// The email may also have changed.
						newRow["Email"] = email;
					}
				}
			}
		}

		/// <summary>
		/// Parents (types 2 and 3) always count as recipients. Other entries count only while their
		/// row's email is still in the current email list.
		/// </summary>
		public bool IsRecipient(string abKey)
		{
            int type = ObjectType.GetObjectType(abKey);
            if (type == 2 || type == 3)
            {
                return true;
            }

            string email = null;
            DataRow dataRow;

            dataRow = m_LdTable.Rows.Find(AbEntry.ToAbEntryKey(abKey));
            if (dataRow != null)
            {
				email = dataRow["Email"].ToString();
            }

            if (!String.IsNullOrEmpty(email) && m_EmailList.Contains(email))
            {
                return true;
            }

			return false;
		}

		public void AddLoggingAbEntry( string abKey, string abName, string email, bool isLogNote, bool isSaveDoc )
		{
			// Recipients are managed by Update, so a manual add for a key that is already a
			// recipient is ignored.
			if (!IsRecipient(abKey))
			{
				DataRow newRow = null;

				string ldKey = AbEntry.ToAbEntryKey(abKey);
				newRow = m_LdTable.Rows.Find(ldKey);
				if (newRow == null)
				{
					newRow = m_LdTable.NewRow();
                    newRow["Key"] = ldKey; 
                    m_LdTable.Rows.Add(newRow);

				}
				
				newRow["AbKey"] = abKey;
                newRow["DisplayName"] = abName;
                newRow["Email"] = email;
                newRow["IsLogNote"] = isLogNote;
                newRow["IsSaveDoc"] = isSaveDoc;
				newRow["IsRemove"] = false;
			}
		}
		
		public void RemoveLoggingAbEntry( string abKey )
		{
			DataRow row = m_LdTable.Rows.Find(AbEntry.ToAbEntryKey(abKey));
			if (row != null)
			{
				row["IsRemove"] = true;
			}
		}
		
		public void UpdateLoggingAbEntry( string abKey, bool isLogNote, bool isSaveDoc )
		{
            string tKey = abKey;
            int type = ObjectType.GetObjectType(abKey);
            // Parent keys are stored unconverted (see Update), so only the other keys go through
            // ToAbEntryKey before the lookup.
            if (type != 2 && type != 3)
            {
                tKey = AbEntry.ToAbEntryKey(abKey);
            }

            DataRow row = m_LdTable.Rows.Find(tKey);
			if (row != null)
			{
				row["IsLogNote"] = isLogNote;
				row["IsSaveDoc"] = isSaveDoc;
			}
		}

        private List <string> GetAbEntriesFromEmail(string email, EmailAccess emailAccess)
		{
			ArrayList abKeys = new ArrayList();

			emailAccess.ReadAbEntryKeyListForEmailAddress(email, ref abKeys);

            List<string> abKeysGeneric = new List<string>();

			foreach (string key in abKeys)
            {
                abKeysGeneric.Add(key);
            }

			return abKeysGeneric;
		}
	}
}
