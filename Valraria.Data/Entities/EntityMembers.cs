using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Valraria.Data
{
	public partial class MxObject
	{
		/// <summary>
		/// Names each field of the object after its member and gives it its label: the address book's
		/// customised label (a CustomizationString whose ResourceId is "&lt;Type&gt;.&lt;Field&gt;") or else the
		/// member name in words.
		/// </summary>
		public void SetFieldLabels(string addressBookKey)
		{
			AddressBook ab = AddressBookMaster.FindAddressBook(addressBookKey);
			System.Collections.Generic.Dictionary<string, string> custom = new System.Collections.Generic.Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			if (ab != null)
				foreach (CustomizationString s in AddressBookMaster.StoreOf(ab).ReadAll<CustomizationString>())
					if (!string.IsNullOrEmpty(s.ResourceId) && !string.IsNullOrEmpty(s.Value)) custom[s.ResourceId] = s.Value;
			foreach (FieldInfo f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				MxField field = f.GetValue(this) as MxField;
				if (field == null) continue;
				field.FieldName = f.Name;
				string label;
				if (!custom.TryGetValue(GetType().Name + "." + f.Name, out label)) label = AddressBookMaster.AlternateFieldString(GetType().Name + "." + f.Name) ?? Words(f.Name);
				field.FieldLabel = field.Label = label;
			}
		}

		/// <summary>Gives each field the label of the same field of another object of the type (as SetFieldLabels gave it).</summary>
		internal void CopyFieldLabels(MxObject labelled)
		{
			foreach (FieldInfo f in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				MxField mine = f.GetValue(this) as MxField, theirs = f.GetValue(labelled) as MxField;
				if (mine != null && theirs != null) mine.FieldLabel = mine.Label = theirs.FieldLabel;
			}
		}

		/// <summary>"LastModifyDate" as "Last Modify Date".</summary>
		internal static string Words(string name)
		{
			return Regex.Replace(name, "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
		}
	}

	public partial class User
	{
		private const string KeyPrefix = "User-";
		private const string DeletedSuffix = " (Deleted)";

		/// <summary>The key of the user with the user id: users are stored under "User-&lt;USERID&gt;".</summary>
		public static string GetUserKeyFromId(string userId)
		{
			return KeyPrefix + (userId ?? "").Trim().ToUpperInvariant();
		}

		/// <summary>The user id that a user key holds; empty when the key is not a user's.</summary>
		public static string GetUserIdFromKey(string userKey)
		{
			if (userKey == null || !userKey.StartsWith(KeyPrefix, StringComparison.OrdinalIgnoreCase)) return "";
			return userKey.Substring(KeyPrefix.Length);
		}

		/// <summary>The name shown for a user or group that no longer exists: its id (or key) marked deleted; none for an empty key, which names nobody.</summary>
		public static string ComposeDeletedUserDisplayName(string userKey)
		{
			string id = GetUserIdFromKey(userKey);
			return string.IsNullOrEmpty(userKey) ? "" : (id.Length > 0 ? id : userKey) + DeletedSuffix;
		}
	}

	public partial class AbEntry
	{
		/// <summary>The full name from its parts, first name first ("Ann B. Smith"), or last name first ("Smith, Ann B.") when lastNameFirst is false.</summary>
		public static string ConstructFullName(string firstName, string middleName, string lastName, bool firstNameFirst)
		{
			string given = Join(" ", firstName, middleName);
			if (firstNameFirst) return Join(" ", given, lastName);
			return Join(", ", lastName, given);
		}

		private static string Join(string separator, string a, string b)
		{
			a = (a ?? "").Trim(); b = (b ?? "").Trim();
			if (a.Length == 0) return b;
			if (b.Length == 0) return a;
			return a + separator + b;
		}
	}

	public partial class Note
	{
		/// <summary>The key of the object (address-book entry, case, opportunity ...) that the note is about.</summary>
		public MxString ParentKey = new MxString();

		public Note() { }

		public Note(string parentKey) { ParentKey.Value = parentKey; Category.OptionListId = SystemFields.CategoryListOf(parentKey, true); }
	}

	public partial class Option
	{
		public Option() { }

		public Option(int optionListId, string displayValue, string fieldValue)
		{
			OptionListId = optionListId;
			DisplayValue = displayValue;
			FieldValue = fieldValue;
		}
	}

	public partial class AutomatedCampaign
	{
		public AutomatedCampaign() { }

		/// <summary>A new automated campaign; with isNew its counts start at zero.</summary>
		public AutomatedCampaign(bool isNew)
		{
			if (!isNew) return;
			TotalSent.Value = 0;
			TotalSubscribers.Value = 0;
			TotalSubscribersOpenedEmails.Value = 0;
			TotalSubscribersUnsubscribed.Value = 0;
			TotalSubscribersVisitedLandingPageUrl.Value = 0;
		}
	}

	public partial class ColumnSetup
	{
		/// <summary>The id of a column setup from its key ("ColumnSetup-&lt;id&gt;"); 0 when the key holds none.</summary>
		public static int ConvertToId(string columnSetupKey)
		{
			int id;
			string s = columnSetupKey ?? "";
			int dash = s.LastIndexOf('-');
			return int.TryParse(dash < 0 ? s : s.Substring(dash + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out id) ? id : 0;
		}
	}

	public partial class ActionPlan
	{
		/// <summary>The key that stands for "the current user" in an action plan's assignments.</summary>
		public const string GenericCurrentUserKey = "User-@CUSER";

		public static bool IsGenericCurrentUser(string userKey)
		{
			return string.Equals(userKey, GenericCurrentUserKey, StringComparison.OrdinalIgnoreCase);
		}
	}

	public partial class Customization
	{
		/// <summary>The name of a resource type, in words ("EntityCategoryDef" as "Entity Category Def").</summary>
		public static string TranslateResourceType(CustomizationResType type)
		{
			return MxObject.Words(type.ToString());
		}
	}

	public partial class UdfDefinition
	{
		/// <summary>A new empty field of the definition's type (MxDateTime for dates, MxDouble for numbers, MxString otherwise), named by the definition; with setField it becomes the definition's Field.</summary>
		public MxField NewEmptyField(bool setField)
		{
			MxField f;
			if (DataType == (int)UdfDataType.Date || DataType == (int)UdfDataType.DateTime) f = new MxDateTime();
			else if (DataType == (int)UdfDataType.Numeric || DataType == (int)UdfDataType.Double) f = new MxDouble();
			else if (DataType == (int)UdfDataType.Table) f = new MxTable();
			else f = new MxString();
			f.Key = Key;
			f.FieldName = FieldName;
			f.Mandatory = Mandatory;
			f.Modifiable = Modifiable;
			f.MaximumCharacters = MaximumCharacters > 0 ? MaximumCharacters : f.MaximumCharacters;
			if (setField) Field = f;
			return f;
		}
	}
}
