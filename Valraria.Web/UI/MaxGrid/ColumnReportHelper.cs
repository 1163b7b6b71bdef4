using System;
using System.Collections;
using System.Web.UI;
using System.Xml;
using Valraria.Data;

namespace Valraria.Web.UI.MaxGrid
{
	/// <summary>The report data of a grid's columns: the running totals of a column setup as XML.</summary>
	public class ColumnReportHelper
	{
		private readonly Page page;
		private readonly AddressBookMaster master;
		private readonly string loginString;
		private readonly string gridId;

		public ColumnReportHelper(Page page, AddressBookMaster master, string loginString, string gridId)
		{
			this.page = page;
			this.master = master;
			this.loginString = loginString;
			this.gridId = gridId;
		}

		/// <summary>&lt;Tombstone Key=.. Name=..&gt;: the record the grid's rows belong to (its key given as the grid's id), named when it is an address-book entry.</summary>
		public XmlDocument GetTombstoneXml()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Tombstone");
			doc.AppendChild(root);
			root.SetAttribute("Key", gridId ?? "");
			AbEntryList entries = master.CreateAbEntryAccess(loginString).ReadList(MxSearchString.MakeKEY(gridId ?? ""), 1);
			if (entries.Count > 0) root.SetAttribute("Name", entries[0].FullName.Value);
			return doc;
		}

		/// <summary>&lt;Totals&gt; with a &lt;Column Header=.. Total=..&gt; a column that has a total (totals by column key).</summary>
		public XmlDocument GetTotals(ColumnList columns, Hashtable totals)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Totals");
			doc.AppendChild(root);
			for (int i = 0; i < columns.Count; i++)
			{
				if (!totals.ContainsKey(columns[i].Key)) continue;
				XmlElement column = doc.CreateElement("Column");
				column.SetAttribute("Index", i.ToString());
				column.SetAttribute("Header", columns[i].Header.Value);
				column.SetAttribute("Total", Convert.ToString(totals[columns[i].Key], System.Globalization.CultureInfo.CurrentCulture));
				root.AppendChild(column);
			}
			return doc;
		}
	}
}
