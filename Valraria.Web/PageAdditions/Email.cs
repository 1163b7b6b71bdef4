using System.Collections;
using System.Data;
using System.Drawing;
using System.Web.UI.WebControls;
using Valraria.Data;

namespace Valraria.Web.UI.MaxGrid
{
	public partial class MaxGrid2Column
	{
		/// <summary>Whether the column's values are HTML (an image tag, for example) shown as they are.</summary>
		public bool IsHtml;

		public MaxGrid2Column(string header, int width, bool includeIcon, bool hasCheckbox, bool isHtml) : this(header, width, includeIcon)
		{
			HasCheckbox = hasCheckbox;
			IsHtml = isHtml;
		}
	}

	public abstract partial class MaxGrid2DataProvider
	{
		/// <summary>Gives a row's font style ("bold$" ...); it may put the row's text and back colours ("#rrggbb") in InternalColorData.</summary>
		public delegate string painterDelegate(DataRow row);
	}

	public partial class MaxGrid2
	{

		/// <summary>The order of the sort column: true ascending, false descending.</summary>
		public bool SortDirection = true;
	}
}

namespace Valraria.Employee.Dialogs.Email
{
	public partial class EmailTemplatesProperties
	{
		/// <summary>The owner list (the address book's owner choices), and for a template opened for editing its name, description and owner.</summary>
		private void PopulateForm()
		{
			AbEntry entry = new AbEntry();
			entry.SetFieldLabels(Session["CurrentAddressBookKey"].ToString());
			string owner = "";
			if (m_sKey.Length > 0)
				foreach (TemplateDocument td in oDocumentAccess.ReadTemplateDocumentList(templateType, 0))
					if (td.Key == m_sKey)
					{
						txtName.Text = td.Description.Value;
						txtDescription.Text = td.LongDescription.Value;
						owner = td.Owner.Value;
					}
			optList = oOptionAccess.ReadSearchList(entry.Owner);
			FillCombo(optList, ddlOwner, "");
			ListItem li = ddlOwner.Items.FindByValue(owner ?? "");
			if (li != null) ddlOwner.SelectedIndex = ddlOwner.Items.IndexOf(li);
		}
	}
}

namespace Valraria.Employee
{
	public partial class ObjectType
	{
		/// <summary>The kinds of record, as GetObjectType gives them (an entry without a more special kind is Personal).</summary>
		public enum OBTYPE
		{
			Personal = AbEntry,
			CSCase = CsCase,
			Opportunity = ObjectType.Opportunity,
			Company = ObjectType.Company,
			Contact = ObjectType.Contact,
			Individual = ObjectType.Individual
		}
	}
}

namespace Valraria.Employee.Dialogs.EmailDialog
{
	/// <summary>The kinds of record whose contacts an e-mail goes to (EntryContactMgr's entry type).</summary>
	public enum EntryContactType
	{
		EntryContactTypeCSCase = 2,
		EntryContactTypeOpp = 3
	}
}

namespace Valraria.Employee.Dialogs.Email
{
	public partial class PrintMessage
	{
		/// <summary>Writes the message for printing: its header lines (empty ones left out), then its body (HTML).</summary>
		private void WriteContent(string sender, string sent, string to, string cc, string bcc, string subject, string attachments, string body)
		{
			System.Text.StringBuilder html = new System.Text.StringBuilder("<table>");
			string[,] lines = { { "From", sender }, { "Sent", sent }, { "To", to }, { "Cc", cc }, { "Bcc", bcc }, { "Subject", subject }, { "Attachments", attachments } };
			for (int i = 0; i < lines.GetLength(0); i++)
				if (!string.IsNullOrEmpty(lines[i, 1]))
					html.Append("<tr><td><b>").Append(lines[i, 0]).Append(":</b></td><td>").Append(i == 6 ? AttachmentLinks(attachments) : Server.HtmlEncode(lines[i, 1])).Append("</td></tr>");
			html.Append("</table><hr/><div>").Append(body).Append("</div>");
			phMessage.Controls.Add(new System.Web.UI.LiteralControl(html.ToString()));
		}

		/// <summary>The attachments' names, each opening the attachment of the message on the server (OpenAttachment.aspx).</summary>
		private string AttachmentLinks(string attachments)
		{
			if (string.IsNullOrEmpty(messageId))
				return Server.HtmlEncode(attachments);
			System.Collections.Generic.List<string> links = new System.Collections.Generic.List<string>();
			foreach (string name in attachments.Split(new string[] { ", " }, System.StringSplitOptions.None))
				links.Add("<a href=\"OpenAttachment.aspx?key=" + Server.UrlEncode(messageId) + "&amp;name=" + Server.UrlEncode(name) + "\">" + Server.HtmlEncode(name) + "</a>");
			return string.Join(", ", links.ToArray());
		}
	}
}

namespace Valraria.Wireless
{
	/// <summary>The resources of StrResourceMgr.GetString: the portal's own interface strings.</summary>
	public static class ResourceID
	{
		public const int UIStrings = -1;
	}
}
