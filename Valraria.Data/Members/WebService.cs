using System;
using System.Reflection;

namespace Valraria.Data
{
	/// <summary>The resource of the field's label in the customization strings; empty when the label is not customized.</summary>
	public partial class MxField
	{
		public string ResourceId = "";
	}

	public partial class MxLong
	{
		public int MinimumValue = int.MinValue;
		public int MaximumValue = int.MaxValue;
	}

	public partial class MxDouble
	{
		public double MinimumValue = double.MinValue;
		public double MaximumValue = double.MaxValue;
	}

	/// <summary>The formats in which the engine holds times, dates and both as text.</summary>
	public partial class MxDateTime
	{
		public const string MxTimePattern = "HH:mm:ss";
		public const string MxDatePattern = "yyyy-MM-dd";
		public const string MxDateTimePattern = "yyyy-MM-dd HH:mm:ss";
	}

	/// <summary>The key of the address book that holds the object; set when the object is first stored.</summary>
	public partial class MxAbObject
	{
		public string OwnerAddressBook;
	}

	public class OpportunityStandingList : MxList<OpportunityStanding> { }
	public class RightList : MxList<Right> { }

	/// <summary>The group's ID and the user's name as the lists show them, beside the keys.</summary>
	public partial class GroupMember
	{
		public string GroupId;
		public string UserName;
		public string User;
		public string Group;
	}

	/// <summary>A document stored for an address-book record (its parent).</summary>
	public partial class Document
	{
		public string ParentKey;
		public Document() { }
		public Document(string parentKey) { ParentKey = parentKey; Category.OptionListId = SystemFields.CategoryListOf(parentKey, false); }
	}

	public partial class AddressBookMaster
	{
		/// <summary>Logs in to the address book with the key; the Administrator portal (administrator true) admits administrators only.</summary>
		public string LoginValraria(string addressBookKey, string userId, string password, bool administrator)
		{
			return new AddressBookMaster(addressBookKey).Login(userId, password, administrator);
		}

		public string LoginValrariaAuth(string addressBookKey, bool administrator)
		{
			return new AddressBookMaster(addressBookKey).LoginAuth(administrator);
		}

		public string LoginValrariaAuthSetup(string addressBookKey, string userId, string password)
		{
			return new AddressBookMaster(addressBookKey).LoginAuthSetup(userId, password);
		}

		public EntityRightsAccess CreateEntityRightsAccess(string loginString) { return new EntityRightsAccess(loginString); }
	}

	public partial class EntityRightsAccess : MxAccess
	{
		public EntityRightsAccess(string loginString) : base(loginString) { }
	}

	public partial class RightAccess
	{
		/// <summary>The user roles of a user (Administrator, sales and customer-service roles), as granted or denied in the user's rights.</summary>
		public RightList GetSecurityRoleListByOwner(string ownerKey)
		{
			User user = ReadObject<User>(ownerKey);
			RightList list = new RightList();
			foreach (RightCodeUserRoles role in Enum.GetValues(typeof(RightCodeUserRoles)))
			{
				SecurityRole right = new SecurityRole();
				right.Key = ownerKey + "/" + role;
				right.OwnerAddressBook = user.OwnerAddressBook;
				right.RightCode = role;
				right.Access = RightValueOf(user.Rights, role.ToString());
				list.Add(right);
			}
			return list;
		}

		/// <summary>Grant or Deny as the user's right of that name is set; Default when the user has no such right or it is unset.</summary>
		internal static RightValues RightValueOf(User.RightsClass rights, string name)
		{
			FieldInfo f = typeof(User.RightsClass).GetField(name);
			MxBoolean value = f == null ? null : f.GetValue(rights) as MxBoolean;
			if (value == null || value.IsNull) return RightValues.Default;
			return value.Value ? RightValues.Grant : RightValues.Deny;
		}
	}

	public partial class DocumentAccess
	{
		/// <summary>Stores a new document for its parent record with the file's name and content.</summary>
		public void Insert(Document document, string fileName, byte[] content)
		{
			if (string.IsNullOrEmpty(document.ParentKey) || Store.TypeOfKey(document.ParentKey) == null)
				throw new MxRecordNotFoundException("The record of the document was not found.");
			if (document.DateTime.IsNull) document.DateTime.Value = System.DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			if (document.Creator.IsEmpty) document.Creator.Value = UserKey;
			if (content != null) document.DocumentBytes.Value = content.Length;
			InsertObject(document);
			Store.Execute("CREATE TABLE IF NOT EXISTS DocumentFiles (Key TEXT PRIMARY KEY, FileName TEXT NOT NULL, Content BLOB)");
			Store.Execute("INSERT OR REPLACE INTO DocumentFiles (Key, FileName, Content) VALUES (@p0, @p1, @p2)", document.Key, fileName ?? "", content);
		}
	}

	public partial class CampaignAccess
	{
		/// <summary>Whether a test run of the automated campaign is under way: it is in process and not yet tested.</summary>
		public bool IsTestRunning(string autoCampaignKey)
		{
			if (string.IsNullOrEmpty(autoCampaignKey) || autoCampaignKey.EndsWith("-")) return false;
			AutomatedCampaign campaign = ReadObject<AutomatedCampaign>(autoCampaignKey);
			return campaign.Status == CampaignStatus.InProcess && campaign.TestStatus == AutomatedCampaignTestStatus.NotTested;
		}
	}

	public partial class CompanyLibAccess
	{
		/// <summary>The folders of the company library within the parent folder ("" for the top), as options (name, key).</summary>
		public OptionList ReadFolderOptionList(string parentFolderKey)
		{
			OptionList list = new OptionList();
			foreach (CompanyLibFolderInfo folder in Store.ReadAll<CompanyLibFolderInfo>())
				if ((folder.ParentFolder ?? "") == (parentFolderKey ?? ""))
					list.Add(OptionOf(folder));
			return list;
		}
	}

	public partial class OpportunityAccess
	{
		/// <summary>Links the entry of the key to the opportunity as a partner with its description; a link to that entry is kept unless replace is set.</summary>
		public void AddPartnerLink(string parentKey, string partnerKey, bool replace, string description)
		{
			AddPartnerLink(ReadObject<Opportunity>(parentKey), partnerKey, replace, description);
		}
	}
}
