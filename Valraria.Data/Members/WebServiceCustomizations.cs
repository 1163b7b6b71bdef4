/*
 * Keeps customizations, which are numbered sets of replacement strings keyed by resource, and the
 * custom child records of other records. CustomizationAccess stamps the user and time on each
 * write, gives new customizations the next free ID and finds records by scanning all of them.
 * ImportXmlToDb parses the XML, finds or creates the customization through that access, and then
 * rewrites its strings according to the action. Strings are tied to their customization by its
 * numeric ID, not its key.
 */
using System;
using System.Xml;

namespace Valraria.Data
{
	public partial class CustomizationAccess
	{
		/// <summary>
		/// Local time in the store's date pattern, shared by every stamp below.
		/// </summary>
		private string Now() { return DateTime.Now.ToString(MxDateTime.MxDateTimePattern); }

		/// <summary>Adds a customization; one without an ID gets the next free ID.</summary>
		public void InsertCustomization(Customization customization)
		{
			// One pass both rejects a duplicate of a non-zero ID and finds the highest ID in use.
			int max = 0;
			foreach (Customization c in Store.ReadAll<Customization>())
			{
				if (customization.CustomizationId != 0 && c.CustomizationId == customization.CustomizationId)
					throw new MxValidationException("A customization with that ID exists already.");
				max = Math.Max(max, c.CustomizationId);
			}
			// With IDs 1 and 4 stored, a new customization gets 5; in an empty store it gets 1.
			if (customization.CustomizationId == 0) customization.CustomizationId = max + 1;
			// The modifier is the user id derived from the login's user key.
			customization.ModifiedBy = User.GetUserIdFromKey(UserKey);
			customization.LastModifyDate = Now();
			InsertObject(customization);
		}

		public void UpdateCustomization(Customization customization)
		{
			customization.ModifiedBy = User.GetUserIdFromKey(UserKey);
			customization.LastModifyDate = Now();
			UpdateObject(customization);
		}

		/// <summary>The customization with the ID; fails when there is none.</summary>
		public Customization GetCustomization(int customizationId)
		{
			// Scans every customization and returns the first match.
			foreach (Customization c in Store.ReadAll<Customization>())
				if (c.CustomizationId == customizationId) return c;
			throw new MxRecordNotFoundException("The customization was not found.");
		}

		/// <summary>Deletes the customization and its strings.</summary>
		public void DeleteCustomization(string customizationKey)
		{
			// Read first for its numeric ID, since strings are linked by ID and not by key. The
			// strings go before the customization itself.
			Customization c = ReadObject<Customization>(customizationKey);
			foreach (CustomizationString s in Store.ReadAll<CustomizationString>())
				if (s.CustomizationId == c.CustomizationId) Store.Delete(typeof(CustomizationString), s.Key);
			DeleteObject<Customization>(customizationKey);
		}

		/// <summary>Adds a customised string to an existing customization.</summary>
		public void InsertCustomizationStr(CustomizationString customizationStr)
		{
			// Called only for its exception, so a string is never inserted for a missing
			// customization.
			GetCustomization(customizationStr.CustomizationId);
			customizationStr.ModifiedBy = User.GetUserIdFromKey(UserKey);
			customizationStr.LastModifyDate = Now();
			InsertObject(customizationStr);
		}

		/// <summary>The customised string of the resource in the customization; fails when there is none.</summary>
		public CustomizationString GetCustomizationStr(int customizationId, string resourceId)
		{
			// Resource IDs are compared exactly, including case.
			foreach (CustomizationString s in Store.ReadAll<CustomizationString>())
				if (s.CustomizationId == customizationId && s.ResourceId == resourceId) return s;
			throw new MxRecordNotFoundException("The customization string was not found.");
		}

		/// <summary>The customised strings of the customization of a type (all types when the type is empty).</summary>
		public CustomizationStringList ReadCustomizationStrList(int customizationId, string customizationType)
		{
			CustomizationStringList list = new CustomizationStringList();
			// Unlike the resource ID, the type is compared ignoring case.
			foreach (CustomizationString s in Store.ReadAll<CustomizationString>())
				if (s.CustomizationId == customizationId && (string.IsNullOrEmpty(customizationType) || string.Equals(s.CustomizationType, customizationType, StringComparison.OrdinalIgnoreCase)))
					list.Add(s);
			return list;
		}
	}

	public partial class AddressBookMaster
	{
		/// <summary>
		/// Reads a customization written as XML (Customization with its Customization_ID, Description and
		/// Customization_Strings) into the address book of the login. Reset replaces the customization's
		/// strings, Overwrite replaces those of the same resource, Merge adds only the strings it lacks.
		/// The customization of customizationId (or of the XML's ID when 0) is made when missing; its ID
		/// comes back in customizationId.
		/// </summary>
		public void ImportXmlToDb(ref int customizationId, string xmlString, CustomizationAction action, string loginString)
		{
			XmlDocument doc = new XmlDocument();
			// A parse failure becomes a validation exception that carries the parser's message.
			try { doc.LoadXml(xmlString); }
			catch (XmlException e) { throw new MxValidationException("The customization XML cannot be read: " + e.Message); }
			XmlElement root = doc.DocumentElement;
			if (root == null || root.Name != Customization.XmlTag_Customization) throw new MxValidationException("The XML holds no customization.");
			CustomizationAccess access = new CustomizationAccess(loginString);
			// The XML's ID is used only when the caller passed 0. A missing or non-numeric ID
			// leaves 0.
			if (customizationId == 0) int.TryParse(Text(root, Customization.XmlTag_Customization_ID), out customizationId);
			Customization customization = null;
			foreach (Customization c in access.StoreOfAccess.ReadAll<Customization>())
				if (c.CustomizationId == customizationId && customizationId != 0) customization = c;
			if (customization == null)
			{
				customization = new Customization();
				customization.CustomizationId = customizationId;
				customization.Description = Text(root, Customization.XmlTag_Description);
				// Assigns the next free ID when it is 0 and throws when the ID is taken; the ID is
				// then written back for the caller.
				access.InsertCustomization(customization);
				customizationId = customization.CustomizationId;
			}
			// Snapshot taken before any change. Reset deletes all of these strings before the XML
			// ones are added.
			CustomizationStringList existing = access.ReadCustomizationStrList(customizationId, null);
			if (action == CustomizationAction.Reset)
				foreach (CustomizationString s in existing) access.StoreOfAccess.Delete(typeof(CustomizationString), s.Key);
			foreach (XmlElement e in root.SelectNodes(Customization.XmlTag_Customization_Strings + "/" + Customization.XmlTag_String))
			{
				string resourceId = Text(e, Customization.XmlTag_Resource_ID);
				CustomizationString old = null;
				if (action != CustomizationAction.Reset)
					foreach (CustomizationString s in existing) if (s.ResourceId == resourceId) old = s;
				// Merge keeps an existing string and drops the XML one, while Overwrite deletes it
				// and inserts the new one.
				if (old != null && action == CustomizationAction.Merge) continue;
				if (old != null) access.StoreOfAccess.Delete(typeof(CustomizationString), old.Key);
				CustomizationString str = new CustomizationString();
				str.CustomizationId = customizationId;
				str.ResourceId = resourceId;
				str.CustomizationType = Text(e, Customization.XmlTag_Type);
				str.DefaultValue = Text(e, Customization.XmlTag_Default_Value);
				str.Value = Text(e, Customization.XmlTag_Custom_Value);
				str.Comment = Text(e, Customization.XmlTag_Comment);
				CustomizationResType resType;
				// The category is parsed ignoring case. An unknown name leaves the string's
				// resource type as it was.
				if (Enum.TryParse(Text(e, Customization.XmlTag_Resource_Category), true, out resType)) str.ResourceType = resType;
				access.InsertCustomizationStr(str);
			}
		}

		private static string Text(XmlElement parent, string name)
		{
			// Looks up a child element by name relative to parent; a missing element gives null
			// rather than an empty string.
			XmlNode n = parent.SelectSingleNode(name);
			return n == null ? null : n.InnerText;
		}
	}

	public partial class MxAccess
	{
		/// <summary>
		/// Lets AddressBookMaster reach the store of a CustomizationAccess it created.
		/// </summary>
		internal AbStore StoreOfAccess { get { return Store; } }
	}

	public partial class CustomChild
	{
		public CustomChild(string parentKey) { ParentKey.Value = parentKey; }
	}

	[Serializable]
	public class CustomChildList : MxList<CustomChild> { }

	[Serializable]
	public class CustomIndependentList : MxList<CustomIndependent> { }

	public partial class CustomAccess
	{
		public CustomChildList ReadChildList(string search, int max) { return ReadObjects<CustomChild, CustomChildList>(search, max); }

		public CustomIndependentList ReadIndependentList(string search, int max) { return ReadObjects<CustomIndependent, CustomIndependentList>(search, max); }

		/// <summary>Adds a custom record to its parent record, which must exist.</summary>
		public void Insert(CustomChild customChild)
		{
			// The parent key must be set and resolve to a type in the store.
			if (customChild.ParentKey.IsEmpty || Store.TypeOfKey(customChild.ParentKey.Value) == null)
				throw new MxRecordNotFoundException("The parent record was not found.");
			// Creator and creation date are filled only when the caller left them unset.
			if (customChild.Creator.IsEmpty) customChild.Creator.Value = User.GetUserIdFromKey(UserKey);
			if (customChild.CreationDate.IsNull) customChild.CreationDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			InsertObject(customChild);
		}

		public void Update(CustomChild customChild)
		{
			// An update always overwrites the modifier and the modification time.
			customChild.ModifiedBy.Value = User.GetUserIdFromKey(UserKey);
			customChild.LastModifyDate.Value = DateTime.Now.ToString(MxDateTime.MxDateTimePattern);
			UpdateObject(customChild);
		}
	}
}
