using System;
using System.Collections;
using System.Data;
using Valraria.Data;

namespace Valraria.Web.UI.MaxGrid
{
	public abstract partial class MaxGrid2DataProvider
	{
		/// <summary>The record key of a row key (a provider whose row keys carry more than the record key strips it here).</summary>
		protected virtual string ResetSearchStringKeyProcessor(string key) { return key; }

		/// <summary>The search for the rows read (their record keys), or the search that shows none.</summary>
		protected string ResetSearchString(DataTable table)
		{
			ArrayList keys = new ArrayList();
			foreach (DataRow row in table.Rows) keys.Add(ResetSearchStringKeyProcessor(Convert.ToString(row[0])));
			return keys.Count == 0 && SearchStringToClearGrid != null ? SearchStringToClearGrid : MxSearchString.MakeLIST(keys);
		}

		/// <summary>The search for the ticked rows (their record keys).</summary>
		protected string ResetSearchStringBySelection()
		{
			ArrayList keys = new ArrayList();
			foreach (string key in Selection) keys.Add(ResetSearchStringKeyProcessor(key));
			return Selection.Count == 0 && SearchStringToClearGrid != null ? SearchStringToClearGrid : MxSearchString.MakeLIST(keys);
		}
	}
}

namespace Valraria.Web.UI.MaxGrid
{
	public partial class MaxGrid2ToolbarElementItem
	{
		public string DisplayValue { get { return Text; } }

		public bool IsKeyEqual(string key) { return KeyValue == key; }
	}

	/// <summary>The colour a row is painted with ("red"), or empty for none.</summary>
	public delegate string MaxGrid2RowPainter(DataRow row);

	public partial class MaxGrid2ToolbarElement
	{
		public delegate void MaxGrid2ToolbarElementNewItemActionHandler(MaxGrid2ToolbarElement Element, string Key, string Value);
		public delegate void MaxGrid2ToolbarElementRemoveItemActionHandler(MaxGrid2ToolbarElement Element, string Key);

		/// <summary>Raised when a choice that the list did not hold is added to it.</summary>
		public event MaxGrid2ToolbarElementNewItemActionHandler NewItem;
		/// <summary>Raised when a choice is taken off the list.</summary>
		public event MaxGrid2ToolbarElementRemoveItemActionHandler RemoveItem;

		public string Tooltip;

		public bool HasItem(string key)
		{
			foreach (MaxGrid2ToolbarElementItem item in Items)
				if (item.IsKeyEqual(key)) return true;
			return false;
		}

		/// <summary>Adds the choice and raises NewItem.</summary>
		public void AddNewItem(string key, string text)
		{
			AddItem(key, text);
			if (NewItem != null) NewItem(this, key, text);
		}

		/// <summary>Takes the choice off the list and raises RemoveItem.</summary>
		public void RemoveItemByKey(string key)
		{
			for (int i = Items.Count - 1; i >= 0; i--)
				if (((MaxGrid2ToolbarElementItem)Items[i]).IsKeyEqual(key)) Items.RemoveAt(i);
			if (RemoveItem != null) RemoveItem(this, key);
		}
	}

	public abstract partial class MaxGrid2DataProvider
	{
		/// <summary>The colours ({text, back} names) that a row painter gave rows, by key.</summary>
		protected readonly Hashtable InternalColorData = new Hashtable();

		/// <summary>Lets the painter colour each row of the table; the colours it records in InternalColorData are the rows' colours.</summary>
		protected void ColorRows(DataTable table, MaxGrid2RowPainter painter)
		{
			InternalColorData.Clear();
			foreach (DataRow row in table.Rows) painter(row);
			foreach (DictionaryEntry e in InternalColorData)
			{
				string[] names = (string[])e.Value;
				ColorData.AddColor(new ArrayList(new object[] { e.Key }), System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.FromName(names[1])), System.Drawing.ColorTranslator.ToWin32(System.Drawing.Color.FromName(names[0])));
			}
		}

		/// <summary>Adds the XML's document element to the result XML (after what is there).</summary>
		protected void AppendResultXml(System.Xml.XmlDocument xml)
		{
			if (xml == null || xml.DocumentElement == null) return;
			if (ResultXml == null || ResultXml.DocumentElement == null) { ResultXml = xml; return; }
			ResultXml.DocumentElement.AppendChild(ResultXml.ImportNode(xml.DocumentElement, true));
		}
	}
}

public partial class NewlyAddedEntryManager
{
	/// <summary>The object types whose added keys are kept (as ObjectType numbers them).</summary>
	public static class EntryType
	{
		public const int AbEntry = Valraria.Employee.ObjectType.AbEntry;
		public const int CSCase = Valraria.Employee.ObjectType.CsCase;
		public const int Opportunity = Valraria.Employee.ObjectType.Opportunity;
		public const int Article = Valraria.Employee.ObjectType.Article;
	}
}
