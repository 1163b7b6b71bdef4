// Part of the stand-in for the ASP.NET mobile controls: list items, SelectionList (a select box,
// radio buttons or check boxes posting the indexes of the chosen items) and List. Items are kept in
// view state across posts back.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web.UI.MobileControls.Adapters;

namespace System.Web.UI.MobileControls
{
	public enum ListSelectType { DropDown, ListBox, Radio, MultiSelectListBox, CheckBox }
	public enum ListDecoration { None, Bulleted, Numbered }

	public class MobileListItem
	{
		public MobileListItem() : this(null, "", "")
		{
		}

		public MobileListItem(string text) : this(null, text, text)
		{
		}

		public MobileListItem(string text, string value) : this(null, text, value)
		{
		}

		public MobileListItem(object dataItem, string text, string value)
		{
			DataItem = dataItem;
			Text = text ?? "";
			Value = value ?? "";
		}

		public string Text { get; set; }
		public string Value { get; set; }
		public bool Selected { get; set; }
		public object DataItem { get; set; }
		public int Index { get; internal set; }

		public override string ToString()
		{
			return Text;
		}
	}

	public class MobileListItemCollection : CollectionBase
	{
		public MobileListItem this[int index]
		{
			get { return (MobileListItem)List[index]; }
		}

		public void Add(MobileListItem item)
		{
			item.Index = List.Add(item);
		}

		public void Add(string text)
		{
			Add(new MobileListItem(text));
		}

		public void Insert(int index, MobileListItem item)
		{
			List.Insert(index, item);
			Renumber();
		}

		public void Insert(int index, string text)
		{
			Insert(index, new MobileListItem(text));
		}

		public bool Contains(MobileListItem item)
		{
			foreach (MobileListItem i in List)
				if (i == item || (i.Text == item.Text && i.Value == item.Value))
					return true;
			return false;
		}

		public int IndexOf(MobileListItem item)
		{
			return List.IndexOf(item);
		}

		public void Remove(MobileListItem item)
		{
			List.Remove(item);
			Renumber();
		}

		public void Remove(string text)
		{
			foreach (MobileListItem i in List)
				if (i.Text == text)
				{
					Remove(i);
					return;
				}
		}

		private void Renumber()
		{
			for (int i = 0; i < Count; i++)
				this[i].Index = i;
		}

		internal object SaveItems()
		{
			object[] state = new object[Count];
			for (int i = 0; i < Count; i++)
				state[i] = new Triplet(this[i].Text, this[i].Value, this[i].Selected);
			return state;
		}

		internal void LoadItems(object saved)
		{
			Clear();
			foreach (Triplet t in (object[])saved)
				Add(new MobileListItem(null, (string)t.First, (string)t.Second) { Selected = (bool)t.Third });
		}
	}

	/// <summary>The items of a list written in its markup as &lt;Item Text="..." Value="..." Selected="..." /&gt;.</summary>
	public class ListControlBuilder : ControlBuilder
	{
		public override Type GetChildControlType(string tagName, IDictionary attribs)
		{
			return string.Equals(tagName, "Item", StringComparison.OrdinalIgnoreCase) ? typeof(MobileListItem) : null;
		}

		public override bool AllowWhitespaceLiterals()
		{
			return false;
		}
	}

	/// <summary>Base of the list controls: items bound from a data source, written in the markup or added by code.</summary>
	[ControlBuilder(typeof(ListControlBuilder))]
	public abstract class ListControlBase : MobileControl
	{
		protected override void AddParsedSubObject(object obj)
		{
			if (obj is MobileListItem)
				items.Add((MobileListItem)obj);
		}

		private readonly MobileListItemCollection items = new MobileListItemCollection();

		public MobileListItemCollection Items
		{
			get { return items; }
		}

		public object DataSource { get; set; }
		public string DataMember { get; set; }
		public string DataTextField { get; set; }
		public string DataValueField { get; set; }

		protected override void OnDataBinding(EventArgs e)
		{
			base.OnDataBinding(e);
			IEnumerable source = DataSource as IEnumerable;
			// DataMember is never read, so a DataSet or other IListSource is bound as the list it
			// returns. The library binds the member that DataMember names.
			if (DataSource is System.ComponentModel.IListSource)
				source = ((System.ComponentModel.IListSource)DataSource).GetList();
			if (source == null)
				return;
			items.Clear();
			foreach (object dataItem in source)
			{
				string text = string.IsNullOrEmpty(DataTextField) ? Convert.ToString(dataItem) : FieldText(dataItem, DataTextField);
				string value = string.IsNullOrEmpty(DataValueField) ? text : FieldText(dataItem, DataValueField);
				MobileListItem item = new MobileListItem(dataItem, text, value);
				items.Add(item);
				OnItemDataBind(item);
			}
		}

		/// <summary>The named property of a data item, or its public field of that name.</summary>
		private static string FieldText(object dataItem, string name)
		{
			if (System.ComponentModel.TypeDescriptor.GetProperties(dataItem).Find(name, true) == null)
			{
				System.Reflection.FieldInfo field = dataItem.GetType().GetField(name);
				if (field != null)
					return Convert.ToString(field.GetValue(dataItem));
			}
			return Convert.ToString(DataBinder.GetPropertyValue(dataItem, name));
		}

		/// <summary>
		/// This is empty here and no ItemDataBind event is raised, unlike the library's List and
		/// SelectionList, which raise one for each bound item.
		/// </summary>
		protected virtual void OnItemDataBind(MobileListItem item)
		{
		}

		protected override object SaveViewState()
		{
			return new Pair(base.SaveViewState(), items.Count > 0 ? items.SaveItems() : null);
		}

		protected override void LoadViewState(object savedState)
		{
			Pair p = savedState as Pair;
			if (p == null)
			{
				base.LoadViewState(savedState);
				return;
			}
			base.LoadViewState(p.First);
			if (p.Second != null)
				items.LoadItems(p.Second);
		}
	}

	public class SelectionList : ListControlBase, IPostBackDataHandler
	{
		private static readonly object EventSelectedIndexChanged = new object();

		public ListSelectType SelectType { get; set; }
		public int Rows { get; set; } = 4;
		public string Title { get; set; }

		public bool IsMultiSelect
		{
			get { return SelectType == ListSelectType.MultiSelectListBox || SelectType == ListSelectType.CheckBox; }
		}

		/// <summary>The first selected item, or null.</summary>
		public MobileListItem Selection
		{
			get
			{
				int i = SelectedIndex;
				return i < 0 ? null : Items[i];
			}
		}

		public int SelectedIndex
		{
			get
			{
				for (int i = 0; i < Items.Count; i++)
					if (Items[i].Selected)
						return i;
				return -1;
			}
			set
			{
				for (int i = 0; i < Items.Count; i++)
					Items[i].Selected = i == value;
			}
		}

		public event EventHandler SelectedIndexChanged
		{
			add { Events.AddHandler(EventSelectedIndexChanged, value); }
			remove { Events.RemoveHandler(EventSelectedIndexChanged, value); }
		}

		protected virtual void OnSelectedIndexChanged(EventArgs e)
		{
			EventHandler handler = (EventHandler)Events[EventSelectedIndexChanged];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>A shown list reads its post even when nothing of it was chosen (no field is posted then).</summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (Visible && MobilePage != null && Form == MobilePage.ActiveForm)
				Page.RegisterRequiresPostBack(this);
		}

		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string[] posted = postCollection.GetValues(postDataKey) ?? new string[0];
			bool changed = false;
			for (int i = 0; i < Items.Count; i++)
			{
				bool selected = Array.IndexOf(posted, i.ToString()) >= 0;
				if (Items[i].Selected != selected)
					changed = true;
				Items[i].Selected = selected;
			}
			return changed;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			OnSelectedIndexChanged(EventArgs.Empty);
		}

		/// <summary>
		/// This always writes HTML form fields, whatever the device. The library renders through
		/// the adapter chosen for the requesting device.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (SelectType == ListSelectType.Radio || SelectType == ListSelectType.CheckBox)
			{
				for (int i = 0; i < Items.Count; i++)
				{
					writer.WriteBeginTag("input");
					writer.WriteAttribute("type", SelectType == ListSelectType.Radio ? "radio" : "checkbox");
					writer.WriteAttribute("name", PostedName);
					writer.WriteAttribute("value", i.ToString());
					if (Items[i].Selected)
						writer.WriteAttribute("checked", "checked");
					writer.Write(HtmlTextWriter.SelfClosingTagEnd);
					writer.WriteEncodedText(Items[i].Text);
					if (i < Items.Count - 1)
						writer.WriteBreak();
				}
				return;
			}
			writer.WriteBeginTag("select");
			writer.WriteAttribute("name", PostedName);
			writer.WriteAttribute("id", ClientID);
			if (SelectType != ListSelectType.DropDown)
				writer.WriteAttribute("size", Rows.ToString());
			if (SelectType == ListSelectType.MultiSelectListBox)
				writer.WriteAttribute("multiple", "multiple");
			writer.Write(HtmlTextWriter.TagRightChar);
			for (int i = 0; i < Items.Count; i++)
			{
				writer.WriteBeginTag("option");
				writer.WriteAttribute("value", i.ToString());
				if (Items[i].Selected)
					writer.WriteAttribute("selected", "selected");
				writer.Write(HtmlTextWriter.TagRightChar);
				writer.WriteEncodedText(Items[i].Text);
				writer.WriteEndTag("option");
			}
			writer.WriteEndTag("select");
		}
	}

	public class List : ListControlBase
	{
		public bool ItemsAsLinks { get; set; }
		public ListDecoration Decoration { get; set; }

		/// <summary>Each item as a line of text, or as a link to its value when ItemsAsLinks is set.</summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			string tag = Decoration == ListDecoration.Numbered ? "ol" : (Decoration == ListDecoration.Bulleted ? "ul" : null);
			if (tag != null)
				writer.WriteFullBeginTag(tag);
			for (int i = 0; i < Items.Count; i++)
			{
				if (tag != null)
					writer.WriteFullBeginTag("li");
				if (ItemsAsLinks)
					((HtmlMobileTextWriter)writer).RenderLink(ResolveMobileUrl(Items[i].Value), Items[i].Text);
				else
					writer.WriteEncodedText(Items[i].Text);
				if (tag != null)
					writer.WriteEndTag("li");
				else if (i < Items.Count - 1)
					writer.WriteBreak();
			}
			if (tag != null)
				writer.WriteEndTag(tag);
		}
	}
}
