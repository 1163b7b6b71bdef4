using System;
using System.Collections.Generic;
using System.Net.Mail;

namespace Valraria.Data
{
	[Serializable]
	public class NewsItemList : MxList<NewsItem> { }

	public partial class NewsItem
	{
		/// <summary>The id of the option list of the news link types (story text, external URL, HTML, knowledge-base article).</summary>
		public const int LinkTypeOptionListId = 82037;

		public NewsItem() { LinkType.OptionListId = LinkTypeOptionListId; }
	}

	/// <summary>The news items of the customer and partner portals.</summary>
	public partial class NewsItemAccess
	{
		/// <summary>At most max news items that match the search string (all when max is 0 or less), each with its release date in DateValue.</summary>
		public NewsItemList ReadList(string search, int max)
		{
			NewsItemList list = ReadObjects<NewsItem, NewsItemList>(search, max);
			foreach (NewsItem item in list) item.ReleaseDate.DateValue = item.ReleaseDate.Value;
			return list;
		}

		/// <summary>Stores a new news item; its release date is taken from DateValue.</summary>
		public void Insert(NewsItem item)
		{
			if (item.Headline.IsEmpty) throw new MxValidationException("A news item needs a headline.");
			if (!string.IsNullOrEmpty(item.ReleaseDate.DateValue)) item.ReleaseDate.Value = item.ReleaseDate.DateValue;
			InsertObject(item);
		}

		/// <summary>Stores a news item that exists; its release date is taken from DateValue.</summary>
		public void Update(NewsItem item)
		{
			if (item.Headline.IsEmpty) throw new MxValidationException("A news item needs a headline.");
			if (!string.IsNullOrEmpty(item.ReleaseDate.DateValue)) item.ReleaseDate.Value = item.ReleaseDate.DateValue;
			UpdateObject(item);
		}

		/// <summary>
		/// Mails the news item to the customers of the category whose interests (the user-defined field
		/// with the type id interestsTypeId) name one of its topics; the master configuration must name
		/// an SMTP server (SMTP_SERVER).
		/// </summary>
		public void SendEmailAlerts(NewsItem item, string from, string subjectPrefix, string bodyPrefix, string bodySuffix, string requiredCategory, int interestsTypeId)
		{
			string server = new GlobalAccess().GetMaConfigString("", "", "SMTP_SERVER");
			if (server.Length == 0) throw new MxValidationException("No mail server is set up.");
			string interestsKey = UdfAccess.UdfKeyOf(Store, interestsTypeId);
			List<string> topics = new List<string>(item.KeyWords.Value.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
			List<string> sent = new List<string>();
			using (SmtpClient smtp = new SmtpClient(server))
			{
				foreach (ExternalLoginRecord r in Store.ReadAll<ExternalLoginRecord>())
				{
					if (!string.IsNullOrEmpty(requiredCategory) && Array.IndexOf(r.Categories.Value.Split(','), requiredCategory) < 0) continue;
					AbEntry entry = Store.Read<AbEntry>(r.AbEntryKey.Value);
					if (entry == null || entry.EmailAddress1.IsEmpty || sent.Contains(entry.EmailAddress1.Value)) continue;
					UdfValue interests = interestsKey == null ? null : Udfs.FindValue(Store, entry.Key, interestsKey);
					if (interests == null) continue;
					bool match = false;
					foreach (string line in interests.Value.Value.Split(new string[] { "\r\n", "\n", "," }, StringSplitOptions.RemoveEmptyEntries))
						if (topics.Exists(t => string.Equals(t.Trim(), line.Trim(), StringComparison.OrdinalIgnoreCase))) match = true;
					if (!match) continue;
					smtp.Send(from, entry.EmailAddress1.Value, subjectPrefix + item.Headline.Value,
						bodyPrefix + "\r\n\r\n" + item.Headline.Value + "\r\n\r\n" + item.Abstract.Value + "\r\n\r\n" + bodySuffix);
					sent.Add(entry.EmailAddress1.Value);
				}
			}
		}

		/// <summary>Puts the news link types in the address book's options the first time news is edited.</summary>
		private void EnsureLinkTypes()
		{
			foreach (Option o in Store.ReadAll<Option>())
				if (o.OptionListId == NewsItem.LinkTypeOptionListId) return;
			string[] names = { "Story text", "External URL", "HTML", "Knowledge base article" };
			for (int i = 0; i < names.Length; i++)
				Store.Save(new Option(NewsItem.LinkTypeOptionListId, names[i], (i + 1).ToString()));
		}
	}

	public partial class GlobalAccess
	{
		/// <summary>
		/// The file version of a module of the data engine: "VALRARIA.DATA", the address-book access
		/// ("MAACCESS") and the master configuration ("MACONFIG") are all this assembly; empty for any other.
		/// </summary>
		public string GetModuleVersionString(string module)
		{
			string m = (module ?? "").ToUpperInvariant();
			if (m != "VALRARIA.DATA" && m != "MAACCESS" && m != "MACONFIG") return "";
			return System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(GlobalAccess).Assembly.Location).FileVersion ?? "";
		}
	}

	public partial class Email
	{
		/// <summary>Whether the text is one e-mail address; with requireDomain its host must be a domain (name@domain.tld).</summary>
		public static bool IsValidEmailAddress(string address, bool requireDomain)
		{
			if (requireDomain) return IsValidEmailAddress(address);
			try { return !string.IsNullOrEmpty(address) && new MailAddress(address).Address == address; }
			catch (FormatException) { return false; }
		}

		/// <summary>Whether the text is one e-mail address (name@domain.tld).</summary>
		public static bool IsValidEmailAddress(string address)
		{
			if (string.IsNullOrEmpty(address) || address.Trim() != address) return false;
			try
			{
				MailAddress a = new MailAddress(address);
				return a.Address == address && a.Host.IndexOf('.') > 0 && !a.Host.EndsWith(".");
			}
			catch (FormatException)
			{
				return false;
			}
		}
	}

	/// <summary>Option lists are bound to list controls by their DisplayValue and FieldValue.</summary>
	[System.ComponentModel.TypeDescriptionProvider(typeof(FieldDescriptionProvider))]
	public partial class Option
	{
	}

	public partial class OptionAccess
	{
		/// <summary>The options of the list with the id, or, for the notes' categories when variable names a kind (1 address book, 2 cases, 3 opportunities, 4 campaigns), of that kind's note categories; a list with the id alone that holds no options is one of users and groups.</summary>
		public OptionList ReadList(int optionListId, string fieldName, string fieldValue, int variable)
		{
			MxField field = new MxField();
			field.OptionListId = optionListId == Note.CategoryOptionListId && variable > 0 && variable < SystemFields.DocumentCategoryLists.Length ? SystemFields.CategoryList(variable, true) : optionListId;
			OptionList list = ReadList(field);
			return list.Count > 0 || variable != 0 ? list : UserOptions(true);
		}
	}
}
