/*
 * Collects the parent records that tasks or appointments point to and loads them in batches into
 * one lookup table, so client names and keys can be shown without a query per row. Each Prepare
 * overload resets the four per-type search strings and flags, then passes every parent and contact
 * key through AddToSearchString. That method files each key by object type, and only when the user
 * has read rights for that type. LoadHash then runs the queries and fills the table. GetAbEntries,
 * GetParentName and GetParentKey look entries up in that table, so before any Prepare call their
 * lookups find nothing.
 */
using System;
using System.Collections;
using Valraria.Data;
using Valraria.Administrator;

namespace Valraria.Employee.Content
{
	/// <summary>
	/// This class allows to hold multiple ep45 stuff.
	/// </summary>
	public class ParentListManager
	{
		/// <summary>
		/// Results of the last batch queries; LoadHash replaces all four on each call.
		/// </summary>
		private AbEntryList AbParentList;
		private CSCaseList CsParentList;
		private OpportunityList OppParentList;
		private CampaignList CamParentList;
		/// <summary>
		/// Key-to-record table shared by all lookups; it is never cleared, so entries from earlier
		/// Prepare calls stay available.
		/// </summary>
		private Hashtable EntryListHash;
		private AbEntryAccess AbAccess;
		private CSCaseAccess CsAccess;
		private OpportunityAccess OppAccess;
		private CampaignAccess CamAccess;

		/// <summary>
		/// Comma-separated search terms per type, built up by AddToSearchString and wrapped in
		/// OR(...) by LoadHash.
		/// </summary>
		private string sAbSearchString = "";
		private string sCsSearchString = "";
		private string sOppSearchString = "";
		private string sCamSearchString = "";

		/// <summary>
		/// Set once a key of that type has been accepted; LoadHash skips the query for any type
		/// whose flag is false.
		/// </summary>
		private bool bAbEntries = false;
		private bool bCsEntries = false;
		private bool bOppEntries = false;
		private bool bCamEntries = false;

		private User CurrentUser;

		public ParentListManager(AddressBookMaster Master, string LoginString, User CurUser)
		{
			AbAccess = Master.CreateAbEntryAccess(LoginString);
			CsAccess = Master.CreateCSCaseAccess(LoginString);
			OppAccess = Master.CreateOpportunityAccess(LoginString);
			CamAccess = Master.CreateCampaignAccess(LoginString);

			CurrentUser = CurUser;
			EntryListHash = new Hashtable();
		}

		#region search by key functions

		/// <summary>
		/// Appends the key as it is, without a KEY(...) wrapper; the callers pass keys already
		/// wrapped by Search.KEY.
		/// </summary>
		private void AddToSearchString(string ParentKey, ref string sSearchString)
		{
			AddToSearchString(ParentKey, ref	sSearchString,	false);
		}
		
		private void AddToSearchString(string ParentKey,	ref	string	sSearchString,	bool	AddKeyOperator)
		{
			// A key already found anywhere in the string is skipped, so the same parent is
			// searched once; this is a substring test, not a match on whole terms.
			if(sSearchString.IndexOf(ParentKey) == -1)
			{
				if(AddKeyOperator)
				{
					// e.g. keys X then Y give "KEY(X),KEY(Y),"; LoadHash cuts the trailing comma.
					sSearchString += string.Format("KEY({0})," , ParentKey);
				}
				else
				{
					sSearchString += ParentKey + ",";
				}
			}
		}
		
		private void AddToSearchString(string ParentKey)
		{
			// Null or empty keys add nothing.
			if (ParentKey == string.Empty || ParentKey == null) return;

			// Routes the key by object type; a type the user cannot read, or one not listed here,
			// adds nothing and leaves its flag unchanged.
			int iEntryType = ObjectType.GetObjectType(ParentKey);
			switch(iEntryType)
			{
				case ObjectType.AbEntry:
					if (CurrentUser.Rights.AbEntryRead.Value)
					{
						AddToSearchString(ParentKey, ref sAbSearchString,	true);
						bAbEntries = true;
					}
					break;
					
				case ObjectType.Contact:
				case ObjectType.Individual:
				case ObjectType.Company:
					if (CurrentUser.Rights.AbEntryRead.Value)
					{
						// Contacts, individuals and companies are searched in their address book
						// key form, which is one of the two forms LoadHash stores address book
						// entries under.
						AddToSearchString(AbEntry.ToAbEntryKey(ParentKey), ref sAbSearchString, true);
						bAbEntries = true;
					}
					break;

				case ObjectType.CsCase:
					if (CurrentUser.Rights.CustomerServiceRead.Value)
					{
						AddToSearchString(Search.KEY(ParentKey), ref sCsSearchString);
						bCsEntries = true;
					}
					break;

				case ObjectType.Opportunity:
					if (CurrentUser.Rights.OpportunityRead.Value)
					{
						AddToSearchString(Search.KEY(ParentKey), ref sOppSearchString);
						bOppEntries = true;
					}
					break;

				case ObjectType.Campaign:
					if (CurrentUser.Rights.CampaignRead.Value)
					{
						AddToSearchString(Search.KEY(ParentKey), ref sCamSearchString);
						bCamEntries = true;
					}
					break;
			}
		}

		#endregion

		/// <summary>
		/// Each Prepare overload clears the searches and flags first, so only keys from this call
		/// are queried; the lookup table itself keeps earlier entries.
		/// </summary>
		public void Prepare(TaskList EntryList)
		{
			sAbSearchString = "";
			sCsSearchString = "";
			sOppSearchString = "";
			sCamSearchString = "";

			bAbEntries = false;
			bCsEntries = false;
			bOppEntries = false;
			bCamEntries = false;

			foreach (Task t in EntryList)
			{
				// ParentContactKey is only added when it is non-empty and differs from ParentKey.
				if (t.ParentKey.Value != string.Empty) AddToSearchString(t.ParentKey.Value);
				if (t.ParentContactKey.Value != string.Empty && 
					t.ParentContactKey.Value != t.ParentKey.Value) AddToSearchString(t.ParentContactKey.Value);
			}
			LoadHash();
		}

		/// <summary>
		/// Every element of the ArrayList is cast to Appointment in the loop, so an element of
		/// another type throws.
		/// </summary>
		public void PrepareAppointments(ArrayList EntryList)
		{
			sAbSearchString = "";
			sCsSearchString = "";
			sOppSearchString = "";
			sCamSearchString = "";

			bAbEntries = false;
			bCsEntries = false;
			bOppEntries = false;
			bCamEntries = false;

			foreach (Appointment appt in EntryList)
			{
				if (appt.ParentKey.Value != string.Empty) 
					AddToSearchString(appt.ParentKey.Value);
				// Besides the parent, every address book key on the appointment is queued for the
				// address book query.
				if (appt.AbEntryKeys.Count > 0)
				{
					foreach (string sKey in appt.AbEntryKeys)
						AddToSearchString(sKey);
				}
			}

			LoadHash();
		}

		/// <summary>
		/// Same steps as the ArrayList overload, for a typed appointment list.
		/// </summary>
		public void PrepareAppointments(AppointmentList EntryList)
		{
			sAbSearchString = "";
			sCsSearchString = "";
			sOppSearchString = "";
			sCamSearchString = "";

			bAbEntries = false;
			bCsEntries = false;
			bOppEntries = false;
			bCamEntries = false;

			foreach (Appointment appt in EntryList)
			{
				if (appt.ParentKey.Value != string.Empty) 
					AddToSearchString(appt.ParentKey.Value);
				if (appt.AbEntryKeys.Count > 0)
				{
					foreach (string sKey in appt.AbEntryKeys)
						AddToSearchString(sKey);
				}
			}

			LoadHash();
		}

		/// <summary>
		/// Single-appointment form of PrepareAppointments.
		/// </summary>
		public void Prepare(Appointment oApp)
		{
			sAbSearchString = "";
			sCsSearchString = "";
			sOppSearchString = "";
			sCamSearchString = "";

			bAbEntries = false;
			bCsEntries = false;
			bOppEntries = false;
			bCamEntries = false;

			if (oApp.ParentKey.Value != string.Empty) 
				AddToSearchString(oApp.ParentKey.Value);
			if (oApp.AbEntryKeys.Count > 0)
			{
				foreach (string sKey in oApp.AbEntryKeys)
					AddToSearchString(sKey);
			}

			LoadHash();
		}

		/// <summary>
		/// Single-task form of Prepare(TaskList).
		/// </summary>
		public void Prepare(Task oTask)
		{
			sAbSearchString = "";
			sCsSearchString = "";
			sOppSearchString = "";
			sCamSearchString = "";

			bAbEntries = false;
			bCsEntries = false;
			bOppEntries = false;
			bCamEntries = false;

			if (oTask.ParentKey.Value != string.Empty) AddToSearchString(oTask.ParentKey.Value);
			if (oTask.ParentContactKey.Value != string.Empty && 
				oTask.ParentContactKey.Value != oTask.ParentKey.Value) AddToSearchString(oTask.ParentContactKey.Value);

			LoadHash();
		}

		/// <summary>
		/// Order matters: cases and opportunities are loaded before the address book query, so
		/// their contact and parent keys join that search. Campaigns add no further keys.
		/// </summary>
		private void LoadHash()
		{
			AbParentList = new AbEntryList();
			CsParentList = new CSCaseList();
			OppParentList = new OpportunityList();
			CamParentList = new CampaignList();
	
			if (bCsEntries)
			{
				// e.g. terms "A,B," become "OR(A,B)".
				sCsSearchString = "OR(" + CutLastChar(sCsSearchString) + ")";
				CsParentList = CsAccess.ReadList(sCsSearchString);
			}

			// Runs even when no query ran, over the empty list created above.
			foreach (CSCase e in CsParentList)
			{
				// Queues the case's contact and parent for the address book query;
				// AddToSearchString also sets bAbEntries when the user has the rights.
				AddToSearchString(e.ContactKey.Value);
				AddToSearchString(e.ParentKey);
				EntryListHash[e.Key] = e;
			}

			if (bOppEntries)
			{
				sOppSearchString = "OR(" + CutLastChar(sOppSearchString) + ")";
				OppParentList = OppAccess.ReadList(sOppSearchString);
			}

			foreach (Opportunity e in OppParentList)
			{
				AddToSearchString(e.ContactKey.Value);
				AddToSearchString(e.ParentKey);
				EntryListHash[e.Key] = e;
			}

			if (bCamEntries)
			{
				sCamSearchString = "OR(" + CutLastChar(sCamSearchString) + ")";
				CamParentList = CamAccess.ReadList(sCamSearchString);
			}

			foreach (Campaign e in CamParentList)
			{
				EntryListHash[e.Key] = e;
			}

			if (bAbEntries)
			{
				sAbSearchString = "OR(" + CutLastChar(sAbSearchString) + ")";
				AbParentList = AbAccess.ReadList(sAbSearchString);
			}

			// Each address book entry is stored under its own key and under its address book key
			// form, so lookups by either form find it.
			foreach (AbEntry e in AbParentList)
			{
				EntryListHash[AbEntry.ToAbEntryKey(e.Key)] = e;
				EntryListHash[e.Key] = e;
			}
		}

		

		private string CutLastChar(string Original)
		{
			// Drops the last character, which is the trailing comma; expects at least one
			// character.
			return Original.Substring(0, Original.Length - 1);
		}

		
		private AbEntry FindAbEntry(string EntryKey)
		{
			// Returns null for an unknown key; the cast throws if the key maps to a record of
			// another type.
			return (AbEntry)EntryListHash[EntryKey];
		}

		private CSCase FindCsEntry(string EntryKey)
		{
			return (CSCase)EntryListHash[EntryKey];
		}

		private Opportunity FindOppEntry(string EntryKey)
		{
			return (Opportunity)EntryListHash[EntryKey];
		}

		private Campaign FindCamEntry(string EntryKey)
		{
			return (Campaign)EntryListHash[EntryKey];
		}

		/// <summary>
		/// This function gets the related task's parent entry for searching purpose
		/// </summary>
		/// <param name="entryKeyListStr"></param>
		/// <returns></returns>
		public ArrayList GetAbEntries(string entryKeyListStr)
		{
			// Keys are separated by '|'; keys not found in the table are skipped.
			string[] entryKeys = entryKeyListStr.Split('|');
			ArrayList abArray = new ArrayList();
			
			foreach(string key in entryKeys)
			{
				AbEntry abEntry = FindAbEntry(key);
				if(abEntry != null)
				{
					abArray.Add(abEntry);
				}
			}
			return abArray;
		}

		/// <summary>
		/// This functions gets the related appointment's address book entries for searching purpose.
		/// </summary>
		/// <param name="appt"></param>
		/// <returns></returns>
		public  ArrayList GetAbEntries(Appointment appt)
		{
			// Same as the string overload, but takes its keys from the appointment.
			ArrayList abArray = new ArrayList();
			
			foreach(string key in appt.AbEntryKeys)
			{
				AbEntry abEntry = FindAbEntry(key);
				if(abEntry != null)
				{
					abArray.Add(abEntry);
				}
			}
			return abArray;
		}

		/// <summary>
		/// This function finds out the top hierarchy level for an address book entry.
		/// It loops thro each level to find out.
		/// oParentEntry should be an address book master - already performs query to retrieve parent stuff
		/// For this, the parent list is very important - comes in as parameter from front
		/// </summary>
		/// <param name="parentKey"></param>
		/// <param name="sClientKey"></param>
		/// <param name="strResMgr"></param>
		public void GetParentName(string parentKey, ref string sClientName, ref string sClientContact, ref string sClientKey, StrResourceMgr strResMgr)
		{
			// Defaults are the localised not-available name, an empty contact and parentKey as the
			// key; unmatched types and entries that were not loaded return these.
			string sTemp = "", sTemp2 = "";
			sClientName = strResMgr.GetString(-1, "GEN_CLIENT_NAME_NOT_AVAIL");
			sClientContact = "";
			sClientKey	= parentKey;

			int objectType = ObjectType.GetObjectType(parentKey);
			switch (objectType)
			{
				case ObjectType.AbEntry:
					// Looks up the address book form, then recurses with the entry's own key,
					// which is handled by that key's object type.
					AbEntry thisEntry = FindAbEntry(parentKey);
					if (thisEntry != null)
						GetParentName(thisEntry.Key, ref sClientName, ref sClientContact, ref sClientKey, strResMgr);
					break;

				case ObjectType.Company:
				case ObjectType.Individual:
					// A company or individual is its own client, so name and contact get the same
					// text.
					sTemp = MaxData.getEntryName(FindAbEntry(parentKey));
					sClientName = sTemp;
					sClientContact = sTemp;
					sClientKey = parentKey;
					break;

				case ObjectType.Contact:
					sTemp = strResMgr.GetString(-1, "GEN_UNIDENTIFIED_CONTACT");

					// If the contact was not loaded, the defaults stay. Otherwise the contact name
					// is its own entry name and the client name is what
					// MaxData.findParentNameOfContact returns.
					Contact thisContact = (Contact)FindAbEntry(parentKey);
					if (thisContact != null)
					{
						string sContactName = MaxData.getEntryName(thisContact);
						sTemp2 = MaxData.findParentNameOfContact(AbAccess, thisContact);
						sClientName = sTemp2;
						sClientContact = sContactName;

						sClientKey = thisContact.Key;
					}
					break;

				case ObjectType.CsCase:
					try
					{
					// A case that is not in the table makes the next line throw, which the catch
					// turns into an empty client name.
					CSCase thisCase = FindCsEntry(parentKey);
					// A case with a contact key takes client details from that contact or
					// individual; a case without one uses its parent entry. A contact that was not
					// loaded, or is of another type, leaves sTemp2 empty, so the client name
					// becomes empty.
					if (thisCase.ContactKey.Value != string.Empty)
					{
						AbEntry thisAbEntry = FindAbEntry(thisCase.ContactKey.Value);
						if (thisAbEntry != null)
						{
							if (ObjectType.IsForObject(thisCase.ContactKey.Value, ObjectType.Contact))
							{
								Contact thisContact2 = (Contact)thisAbEntry;
								sTemp = MaxData.getEntryName(thisContact2);
								sClientContact = sTemp;
								sTemp2 = MaxData.findParentNameOfContact(AbAccess, thisContact2);
								sClientKey = thisContact2.Key;
							}
							else if (ObjectType.IsForObject(thisCase.ContactKey.Value, ObjectType.Individual))
							{
								Individual thisInd = (Individual)thisAbEntry;
								string sName = MaxData.getEntryName(thisInd);
								sClientContact = sName;
								sTemp2 =  sName;
								sClientKey = thisInd.Key;
							}
						}
					}
					else
					{
						// If the parent is not in the table, the name or Key read on null ends in
						// the catch below.
						AbEntry thisAbEntry2 = FindAbEntry(thisCase.ParentKey);
						sTemp2 = MaxData.getEntryName(thisAbEntry2);
						sClientContact = sTemp2;
                        sClientKey = thisAbEntry2.Key;
					}
					sClientName = sTemp2;
					}
					catch (System.Exception)
					{
						//the parent is already deleted, it still does store thru GetParentKey	
						sClientName = String.Empty;
					}
					break;

				case ObjectType.Opportunity:
					try
					{
					// Same rules as the case branch, applied to the opportunity's contact and
					// parent.
					Opportunity thisOpp = FindOppEntry(parentKey);

					if (thisOpp.ContactKey.Value != string.Empty)
					{
						AbEntry thisAbEntry = FindAbEntry(thisOpp.ContactKey.Value);
						if (thisAbEntry != null)
						{
							if (ObjectType.IsForObject(thisOpp.ContactKey.Value, ObjectType.Contact))
							{
								Contact thisContact2 = (Contact)thisAbEntry;
								sTemp = MaxData.getEntryName(thisContact2);
								sClientContact = sTemp;
								sTemp2 = MaxData.findParentNameOfContact(AbAccess, thisContact2);

								sClientKey = thisContact2.Key;
							}
							else if (ObjectType.IsForObject(thisOpp.ContactKey.Value, ObjectType.Individual))
							{
								Individual thisInd = (Individual)thisAbEntry;
								string sName = MaxData.getEntryName(thisInd);
								sClientContact = sName;
								sTemp2 =  sName;

								sClientKey = thisInd.Key;
							}
						}
					}
					else
					{
						AbEntry thisAbEntry2 = FindAbEntry(thisOpp.ParentKey);
						sTemp2 = MaxData.getEntryName(thisAbEntry2);
						sClientContact = sTemp2;

						sClientKey = thisAbEntry2.Key;
					}
					sClientName = sTemp2;
					}
					catch (System.Exception)
					{
						//the parent is already deleted, it still does store thru GetParentKey	
						sClientName = String.Empty;
					}
					break;
			}
		}


		/// <summary>
		/// Very much the same as GetParentName, but for ContactKey.
		/// </summary>
		public void GetParentKey(string parentKey, ref string sClientKey)
		{
			// Resolves only the client key, along the same branches as GetParentName; it starts
			// from parentKey and keeps that value whenever no lookup succeeds.
			sClientKey = parentKey;

			int objectType = ObjectType.GetObjectType(parentKey);
			switch (objectType)
			{
				case ObjectType.AbEntry:
					AbEntry thisEntry = FindAbEntry(parentKey);
					if (thisEntry != null)
						GetParentKey(thisEntry.Key, ref sClientKey); 
					break;

				case ObjectType.Company:
				case ObjectType.Individual:
					sClientKey = parentKey;
					break;

				case ObjectType.Contact:
					Contact thisContact = (Contact)FindAbEntry(parentKey);
					if (thisContact != null)
					{
						sClientKey = thisContact.Key;
					}
					break;

				case ObjectType.CsCase:
					// Failures here, such as a case missing from the table, are swallowed and
					// leave the key as set so far.
					try
					{
						CSCase thisCase = FindCsEntry(parentKey);
						if (thisCase.ContactKey.Value != string.Empty)
						{
							AbEntry thisAbEntry = FindAbEntry(thisCase.ContactKey.Value);
							if (thisAbEntry != null)
							{
								if (ObjectType.IsForObject(thisCase.ContactKey.Value, ObjectType.Contact))
								{
									Contact thisContact2 = (Contact)thisAbEntry;
									sClientKey = thisContact2.Key;
								}
								else if (ObjectType.IsForObject(thisCase.ContactKey.Value, ObjectType.Individual))
								{
									Individual thisInd = (Individual)thisAbEntry;
									sClientKey = thisInd.Key;
								}
							}
						}
						else
						{
							AbEntry thisAbEntry2 = FindAbEntry(thisCase.ParentKey);
							sClientKey = thisAbEntry2.Key;
						}
					}
					catch (System.Exception)
					{
						//the parent is already deleted, it still does store thru GetParentKey	
					}
					break;


				case ObjectType.Opportunity:
					try
					{
						// Same rules as the case branch; a missing opportunity or parent leaves
						// the key as set so far.
						Opportunity thisOpp = FindOppEntry(parentKey);

						if (thisOpp.ContactKey.Value != string.Empty)
						{
							AbEntry thisAbEntry = FindAbEntry(thisOpp.ContactKey.Value);
							if (thisAbEntry != null)
							{
								if (ObjectType.IsForObject(thisOpp.ContactKey.Value, ObjectType.Contact))
								{
									Contact thisContact2 = (Contact)thisAbEntry;
									sClientKey = thisContact2.Key;
								}
								else if (ObjectType.IsForObject(thisOpp.ContactKey.Value, ObjectType.Individual))
								{
									Individual thisInd = (Individual)thisAbEntry;
									sClientKey = thisInd.Key;
								}
							}
						}
						else
						{
							AbEntry thisAbEntry2 = FindAbEntry(thisOpp.ParentKey);
							sClientKey = thisAbEntry2.Key;
						}
					}
					catch (System.Exception)
					{
						//the parent is already deleted, it still does store thru GetParentKey	
					}
					break;
			}
		}
	}
}
