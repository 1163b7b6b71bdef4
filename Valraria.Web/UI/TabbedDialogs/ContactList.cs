/*
 * Renders a clickable list of an address-book entry's family: the parent company or individual
 * first, then its contacts, each link posting back with its entry key. LoadList fills the list
 * through abEntryAccess, and OnPreRender fills it from the hosting dialog if nothing did earlier
 * in the request. A post-back either switches the hosting MaxTabbedAbDialog to view the clicked
 * entry and raises EntryChange, or, for the argument "new", asks the dialog to start a contact and
 * raises NewEntry.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Web.UI.ContactList
{
	public class MaxContactListEventArgs : EventArgs
	{
		/// <summary>
		/// The key of the clicked entry, the same string the link sent as its post-back argument.
		/// </summary>
		public readonly string EntryKey;

		public MaxContactListEventArgs(string entryKey) { EntryKey = entryKey; }
	}

	/// <summary>
	/// The list beside an address-book dialog: the company (or individual) and its contacts. A click on an
	/// entry makes it the dialog's entry (EntryChange); "Add contact" starts a new contact of the company (NewEntry).
	/// </summary>
	public partial class MaxContactList : WebControl, IPostBackEventHandler
	{
		public delegate void MaxContactListEventHandler(object sender, MaxContactListEventArgs args);
		public event MaxContactListEventHandler EntryChange;
		public event EventHandler NewEntry;

		public AbEntryAccess abEntryAccess;
		public AbEntry CurrentEntry;
		public AbEntry ParentEntry;

		public string TabImageCompany = "", TabTextCompany = "", TabImageContact = "", TabTextContact = "",
			TabImageIndividual = "", TabTextIndividual = "", EntryImageCompany = "", EntryImageContact = "",
			EntryImageIndividual = "", EntryImageCompanyLead = "", EntryImageContactLead = "", EntryImageIndividualLead = "";

		private string addContactText = "Add contact";
		private AbEntryList entries;

		public MaxContactList() : base(HtmlTextWriterTag.Div) { }

		public void SetAddContactBtnText(string text) { addContactText = text; }

		/// <summary>Reads the list: the parent entry (a company or an individual) followed by its contacts.</summary>
		public void LoadList()
		{
			// The list is replaced with an empty one before any early return, so RenderContents
			// always has a list and OnPreRender will not reload it.
			entries = new AbEntryList();
			if (CurrentEntry == null) return;
			// The parent wins, so when a contact is current the list still starts at its company.
			AbEntry top = ParentEntry ?? CurrentEntry;
			if (top == null || string.IsNullOrEmpty(top.Key)) return;
			// The stored entries only: a new entry joins the list once it is added.
			foreach (AbEntry stored in abEntryAccess.ReadList(MxSearchString.MakeKEY(top.Key))) entries.Add(stored);
			// Contacts are read only when the top entry itself was found in storage; an entry not
			// yet saved yields an empty list.
			if (entries.Count > 0)
				foreach (AbEntry contact in abEntryAccess.ReadContactList(top.Key)) entries.Add(contact);
		}

		/// <summary>
		/// The control works only on a MaxTabbedAbDialog page; on any other page this cast throws.
		/// </summary>
		private MaxTabbedAbDialog Dialog { get { return (MaxTabbedAbDialog)Page; } }

		public void RaisePostBackEvent(string eventArgument)
		{
			// "new" is the only argument that is not an entry key; every other argument is passed
			// to ReadEntry.
			if (eventArgument == "new")
			{
				Dialog.AddContactFromList();
				CurrentEntry = Dialog.CurrentEntry;
				if (NewEntry != null) NewEntry(this, EventArgs.Empty);
				return;
			}
			Dialog.CurrentEntry = Dialog.ReadEntry(eventArgument);
			// Clearing the new-entry mode and switching to View makes the dialog show the chosen
			// entry instead of an unsaved one.
			Dialog.CurrentNewEntryMode = MaxTabbedAbDialogNewEntryMode.None;
			Dialog.Mode = MaxTabbedDialogMode.View;
			CurrentEntry = Dialog.CurrentEntry;
			if (EntryChange != null) EntryChange(this, new MaxContactListEventArgs(eventArgument));
		}

		private string ImageOf(AbEntry entry)
		{
			// An entry counts as a lead when LeadStatus holds a value other than 0; a null status
			// counts as no lead.
			bool lead = !entry.LeadStatus.IsNull && entry.LeadStatus.Value != 0;
			if (entry is Company) return lead ? EntryImageCompanyLead : EntryImageCompany;
			if (entry is Contact) return lead ? EntryImageContactLead : EntryImageContact;
			return lead ? EntryImageIndividualLead : EntryImageIndividual;
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// On a post-back that did not load the list, it shows the dialog's entry.
			if (entries == null)
			{
				CurrentEntry = Dialog.CurrentEntry;
				ParentEntry = Dialog.ParentEntry;
				LoadList();
			}
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			AbEntry top = ParentEntry ?? CurrentEntry;
			bool company = top is Company;
			writer.Write("<div class=\"contactlist_tab\"><img src=\"{0}\" /> {1}</div>", company ? TabImageCompany : TabImageIndividual,
				System.Web.HttpUtility.HtmlEncode(company ? TabTextCompany : TabTextIndividual));
			foreach (AbEntry entry in entries)
			{
				bool current = CurrentEntry != null && entry.Key == CurrentEntry.Key;
				writer.AddAttribute(HtmlTextWriterAttribute.Class, current ? "contactlist_entry_selected" : "contactlist_entry");
				writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Page.ClientScript.GetPostBackEventReference(this, entry.Key) + ";return false;");
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.Write("<img src=\"{0}\" /> ", ImageOf(entry));
				writer.WriteEncodedText(entry.FullName.Value);
				writer.RenderEndTag();
				writer.Write("<br />");
			}
			// The add button appears only for a company, and only while the dialog is viewing
			// rather than editing.
			if (company && Dialog.Mode == MaxTabbedDialogMode.View)
				writer.Write("<input type=\"button\" value=\"{0}\" onclick=\"{1}\" />", System.Web.HttpUtility.HtmlAttributeEncode(addContactText),
					System.Web.HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, "new")));
		}
	}
}
