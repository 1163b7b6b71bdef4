using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Valraria.Data
{
	public partial class AddressBookMaster
	{
		/// <summary>Logs in to the address book with the key; the Administrator's login (administrator true) admits administrators only.</summary>
		public string Login(string addressBookKey, string userId, string password, bool administrator)
		{
			return new AddressBookMaster(addressBookKey).Login(userId, password, administrator);
		}

		public string LoginAuthSetup(string addressBookKey, string userId, string password, bool administrator) { return Login(addressBookKey, userId, password, administrator); }

		/// <summary>Imports the customization's XML file into the address book (see ImportXmlToDb).</summary>
		public void ImportToDb(ref int customizationId, string filePath, CustomizationAction action, string loginString)
		{
			if (!File.Exists(filePath ?? "")) throw new MxRecordNotFoundException("The customization file was not found.");
			ImportXmlToDb(ref customizationId, File.ReadAllText(filePath), action, loginString);
		}

		/// <summary>Whether the database of the name (a file in the data folder) is an address book; the server and its login name none here.</summary>
		public static bool IsValrariaDB(string dbServer, string dbName, string dbUser, string dbPwd)
		{
			string path = Path.Combine(DataFolder, dbName ?? "");
			if (!File.Exists(path) && File.Exists(path + ".db")) path += ".db";
			if (string.IsNullOrEmpty(dbName) || !File.Exists(path)) return false;
			try
			{
				using (Mono.Data.Sqlite.SqliteConnection c = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + path + ";Read Only=True"))
				{
					c.Open();
					using (Mono.Data.Sqlite.SqliteCommand cmd = new Mono.Data.Sqlite.SqliteCommand("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = 'MxObjects'", c))
						return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
				}
			}
			catch (Exception) { return false; }
		}
	}

	public partial class MxAccess
	{
		/// <summary>The documents of the record, in the order they were added.</summary>
		protected DocumentList DocumentsOf(string key)
		{
			if (Store.TypeOfKey(key ?? "") == null) throw new MxRecordNotFoundException("The record was not found.");
			DocumentList list = new DocumentList();
			foreach (Document d in Store.ReadAll<Document>()) if (d.ParentKey == key) list.Add(d);
			return list;
		}
	}

	public partial class OpportunityAccess
	{
		public DocumentList ReadDocumentList(string opportunityKey) { return DocumentsOf(opportunityKey); }

		public void DeletePartnerLink(string opportunityKey, string partnerKey) { DeleteObject<OpportunityLink>(OpportunityLink.KeyOf(opportunityKey, "Partner", partnerKey)); }
	}

	public partial class CSCaseAccess
	{
		public DocumentList ReadDocumentList(string caseKey) { return DocumentsOf(caseKey); }

		/// <summary>Sets the text of the case's solution: its solution note, added to the case when it has none.</summary>
		public void SetSolutionNote(string caseKey, string text)
		{
			CSCase record = ReadObject<CSCase>(caseKey);
			Note solution = record.SolutionId.IsEmpty ? null : Store.Read<Note>(record.SolutionId.Value);
			if (solution == null)
			{
				solution = new Note(caseKey);
				solution.Creator.Value = User.GetUserIdFromKey(UserKey);
				solution.Owner.Value = UserKey;
				solution.DateTime.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			}
			solution.Text.Value = text ?? "";
			SaveObject(solution);
			record.SolutionId.Value = solution.Key;
			UpdateObject(record);
		}
	}

	public partial class AbEntryAccess
	{
		/// <summary>The appointments of the source entry become the target's.</summary>
		public void UpdateAppointments(string sourceKey, string targetKey) { Relink<Appointment>(sourceKey, targetKey, "ParentKey"); }

		/// <summary>
		/// Makes an individual of the contact with the ID and number: its names, phones, e-mail address and
		/// (with usingAddr) its address; gives the individual's ID.
		/// </summary>
		public bool CreateIndividualRecordFromContact(string contactId, int contactNumber, ref string individualId, bool usingAddr)
		{
			Contact contact = null;
			foreach (Contact c in Store.ReadAll<Contact>())
				if (c.ClientId.Value == contactId && c.ContactNumber.Value == contactNumber) { contact = c; break; }
			if (contact == null) throw new MxRecordNotFoundException("The contact was not found.");
			Individual individual = new Individual();
			individual.MrMs.Value = contact.MrMs.Value;
			individual.FirstName.Value = contact.FirstName.Value;
			individual.MiddleName.Value = contact.MiddleName.Value;
			individual.LastName.Value = contact.LastName.Value;
			individual.FullName.Value = contact.FullName.Value;
			individual.Position.Value = contact.Position.Value;
			individual.Salutation.Value = contact.Salutation.Value;
			individual.CompanyName.Value = contact.CompanyName.Value;
			individual.Phone1.Value = contact.Phone1.Value;
			individual.Phone2.Value = contact.Phone2.Value;
			individual.Phone3.Value = contact.Phone3.Value;
			individual.Phone4.Value = contact.Phone4.Value;
			individual.EmailAddress1.Value = contact.EmailAddress1.Value;
			if (usingAddr) individual.CurrentAddress = contact.CurrentAddress;
			Insert(individual);
			individualId = individual.ClientId.Value;
			return true;
		}
	}

	public partial class DocumentAccess
	{
		/// <summary>Replaces the document's file with the name and content.</summary>
		public void SetData(string key, string fileName, byte[] content)
		{
			Document document = ReadObject<Document>(key);
			document.DocumentBytes.Value = content == null ? 0 : content.Length;
			UpdateObject(document);
			Store.Execute("CREATE TABLE IF NOT EXISTS DocumentFiles (Key TEXT PRIMARY KEY, FileName TEXT NOT NULL, Content BLOB)");
			Store.Execute("INSERT OR REPLACE INTO DocumentFiles (Key, FileName, Content) VALUES (@p0, @p1, @p2)", key, fileName ?? "", content);
		}
	}

	public partial class CampaignAccess
	{
		/// <summary>Stores the subscriber (of an automated campaign) that exists.</summary>
		public void UpdateAutoCampaignSubscriber(AutoCampaignSubscriber subscriber)
		{
			ReadObject<AutoCampaignSubscriber>(subscriber.Key);
			UpdateObject(subscriber);
		}

		public AutoCampaignSubscribedActivityStatus ReadSubscribedCampaignActivityStatus(string key) { return ReadObject<AutoCampaignSubscribedActivityStatus>(key); }
	}

	public partial class TerritoryAccess
	{
		public void Delete(string territoryKey) { DeleteObject<Territory>(territoryKey); }

		public string GetDescription(string territoryKey) { return GetDescription(ReadObject<Territory>(territoryKey)); }
	}

	public partial class TaskAccess
	{
		/// <summary>The keys of the tasks that meet the search, at most max (all when max is 0 or less).</summary>
		public ArrayList ReadKeyList(string search, int max)
		{
			ArrayList keys = ReadKeyList(search);
			if (max > 0 && keys.Count > max) keys.RemoveRange(max, keys.Count - max);
			return keys;
		}
	}

	public partial class FavoriteListAccess
	{
		/// <summary>Adds the entry (known by its data machine id and sequence number) to the favourite list of the number.</summary>
		public void AddIn_AddEntry(int list, int dataMachineId, int sequenceNumber)
		{
			string listKey = Store.Scalar("SELECT Key FROM MxObjects WHERE rowid = @p0 AND Type = 'FavoriteList'", list) as string;
			if (listKey == null) throw new MxRecordNotFoundException("The favorite list was not found.");
			AddEntriesToFavoriteList(listKey, new ArrayList { KeyFromIds(dataMachineId, sequenceNumber, "Company", "Individual", "Contact") });
		}
	}

	public partial class UserAccess
	{
		public GroupList ReadGroupList(string userKey) { return ReadGroupList(ReadObject<User>(userKey)); }

		/// <summary>Whether the user is hidden as a disabled user: one who may log in to neither the program nor the portals.</summary>
		public bool IsDisabledUserHidden(string userKey) { return IsDisabledUser(userKey); }
	}

	public partial class RightAccess
	{
		/// <summary>Gives the owner the rights; fails on a right the owner already has.</summary>
		public void CreateRightsByOwner(string ownerKey, RightList rights)
		{
			SaveRights(Store, ownerKey, rights, true);
			ApplyOwnerRights(ownerKey);
		}

		/// <summary>Takes all rights from the owner.</summary>
		public void RemoveRightsByOwner(string ownerKey)
		{
			foreach (Right r in ReadRights(Store, ownerKey)) Store.Delete(r.GetType(), r.Key);
			ApplyOwnerRights(ownerKey);
		}

		public void Insert(string ownerKey, Right right) { CreateRightsByOwner(ownerKey, One(right)); }

		public void Update(string ownerKey, Right right)
		{
			SaveRights(Store, ownerKey, One(right), false);
			ApplyOwnerRights(ownerKey);
		}

		private static RightList One(Right right)
		{
			RightList list = new RightList();
			list.Add(right);
			return list;
		}

		/// <summary>A user's rights (User.Rights) follow their own and their groups' rights.</summary>
		private void ApplyOwnerRights(string ownerKey)
		{
			if (Store.Read<Group>(ownerKey ?? "") != null) ApplyGroupRights(Store, LoginString, ownerKey);
			else ApplyEffectiveRights(Store, LoginString, ownerKey);
		}
	}

	public partial class GroupAccess
	{
		/// <summary>Takes the other group's members out of the group; gives the members left.</summary>
		public GroupMemberList RemoveMembersInGroup(string groupKey, string otherGroupKey)
		{
			ReadObject<Group>(groupKey);
			List<string> other = MemberKeys(Store, ReadObject<Group>(otherGroupKey).Key);
			foreach (GroupMember m in Store.ReadAll<GroupMember>())
				if (m.GroupKey.Value == groupKey && other.Contains(m.UserKey.Value))
				{
					Store.Delete(typeof(GroupMember), m.Key);
					RightAccess.ApplyEffectiveRights(Store, LoginString, m.UserKey.Value);
				}
			return GetGroupMemberList(groupKey);
		}

		/// <summary>All rights of the group.</summary>
		public RightList GetGroupRights(string groupKey)
		{
			ReadObject<Group>(groupKey);
			return RightAccess.ReadRights(Store, groupKey);
		}
	}

	public partial class TeamAccess
	{
		/// <summary>Adds the other team's members to the team (with their roles and rights there); gives the team's members.</summary>
		public TeamMemberList AddMembersFromTeam(string teamKey, string otherTeamKey)
		{
			ReadObject<Team>(teamKey);
			List<string> members = MemberKeys(Store, teamKey);
			foreach (TeamMember m in Store.ReadAll<TeamMember>())
				if (m.Team == ReadObject<Team>(otherTeamKey).Key && !members.Contains(m.User))
				{
					TeamMember copy = new TeamMember(teamKey, m.User);
					copy.MemberRole = m.MemberRole;
					copy.MemberRight = m.MemberRight;
					copy.UserName = m.UserName;
					AddTeamMember(copy);
					members.Add(m.User);
				}
			return GetTeamMemberList(teamKey);
		}

		/// <summary>Takes the other team's members out of the team; gives the members left.</summary>
		public TeamMemberList RemoveMembersInTeam(string teamKey, string otherTeamKey)
		{
			ReadObject<Team>(teamKey);
			List<string> other = MemberKeys(Store, ReadObject<Team>(otherTeamKey).Key);
			foreach (TeamMember m in Store.ReadAll<TeamMember>())
				if (m.Team == teamKey && other.Contains(m.User)) Store.Delete(typeof(TeamMember), m.Key);
			return GetTeamMemberList(teamKey);
		}

		/// <summary>The user's membership of the team; fails when the user is no member.</summary>
		public TeamMember GetTeamMember(string teamKey, string userKey)
		{
			foreach (TeamMember m in Store.ReadAll<TeamMember>()) if (m.Team == teamKey && m.User == userKey) return m;
			throw new MxRecordNotFoundException("The user is not a member of the team.");
		}

		public bool IsMemberOf(string teamKey, string userKey) { return MemberKeys(Store, teamKey).Contains(userKey); }

		public void RemoveTeamMember(string teamKey, string userKey) { RemoveTeamMember(new TeamMember(teamKey, userKey)); }
	}
}
