using System;
using System.Collections;
using System.Web;
using System.Web.UI;

namespace Valraria.Web.UI.MaxGrid
{
	/// <summary>A part of a grid's toolbar: a button, a list, a label or a separator.</summary>
	public abstract class MaxGrid2ToolbarPart
	{
		/// <summary>Renders the part; gridName names the grid's form fields.</summary>
		public abstract void Render(HtmlTextWriter writer, string gridName);
	}

	/// <summary>One choice of a toolbar list.</summary>
	public partial class MaxGrid2ToolbarElementItem
	{
		public readonly string KeyValue;
		public readonly string Text;

		public MaxGrid2ToolbarElementItem(string keyValue, string text)
		{
			KeyValue = keyValue;
			Text = text;
		}
	}

	/// <summary>
	/// A toolbar button ("Button": posts its Id as the field "&lt;grid&gt;$cmd") or list ("Select": posts its
	/// value as "&lt;grid&gt;$tb$&lt;Id&gt;"; a changed value raises the provider's OnToolbarChange).
	/// </summary>
	public partial class MaxGrid2ToolbarElement : MaxGrid2ToolbarPart
	{
		public readonly string Id;
		public string Label;
		public readonly string Type;
		public string Image;
		public string DisabledImage;
		public bool ShowLabel;
		public bool Enabled = true;
		public string Value;
		public readonly ArrayList Items = new ArrayList();

		public MaxGrid2ToolbarElement(string id, string label, string type) : this(id, label, type, null, null) { }

		public MaxGrid2ToolbarElement(string id, string label, string type, string image, string disabledImage)
		{
			Id = id;
			Label = label;
			Type = type;
			Image = image;
			DisabledImage = disabledImage;
		}

		public void AddItem(string keyValue, string text)
		{
			Items.Add(new MaxGrid2ToolbarElementItem(keyValue, text));
			if (NewItem != null) NewItem(this, keyValue, text);
		}

		public override void Render(HtmlTextWriter writer, string gridName)
		{
			if (string.Compare(Type, "Select", true) == 0)
			{
				writer.WriteEncodedText(Label ?? "");
				writer.AddAttribute(HtmlTextWriterAttribute.Name, gridName + "$tb$" + Id);
				writer.AddAttribute("onchange", "this.form.submit()");
				writer.RenderBeginTag(HtmlTextWriterTag.Select);
				foreach (MaxGrid2ToolbarElementItem item in Items)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Value, item.KeyValue);
					if (item.KeyValue == Value) writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
					writer.RenderBeginTag(HtmlTextWriterTag.Option);
					writer.WriteEncodedText(item.Text ?? "");
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
				return;
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "submit");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, gridName + "$cmd");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Id);
			writer.AddAttribute(HtmlTextWriterAttribute.Title, Tooltip ?? Label ?? "");
			if (!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			writer.RenderBeginTag(HtmlTextWriterTag.Button);
			string image = Enabled ? Image : DisabledImage;
			if (!string.IsNullOrEmpty(image))
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Src, image);
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, Label ?? "");
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			if (ShowLabel || string.IsNullOrEmpty(image)) writer.WriteEncodedText(Label ?? "");
			writer.RenderEndTag();
		}
	}

	/// <summary>A line between toolbar parts.</summary>
	public class MaxGrid2ToolbarSeparator : MaxGrid2ToolbarPart
	{
		public override void Render(HtmlTextWriter writer, string gridName) { writer.Write(" | "); }
	}

	/// <summary>A text on the toolbar.</summary>
	public class MaxGrid2ToolbarLabel : MaxGrid2ToolbarPart
	{
		public string Text;

		public MaxGrid2ToolbarLabel(string text) { Text = text; }

		public override void Render(HtmlTextWriter writer, string gridName) { writer.WriteEncodedText(Text ?? ""); }
	}

	/// <summary>The toolbar of a grid: its parts in order.</summary>
	public class MaxGrid2Toolbar
	{
		public readonly ArrayList Elements = new ArrayList();

		public void AddElement(MaxGrid2ToolbarPart part) { Elements.Add(part); }

		/// <summary>The button or list of the Id, or null.</summary>
		public MaxGrid2ToolbarElement Find(string id)
		{
			foreach (object part in Elements)
			{
				MaxGrid2ToolbarElement element = part as MaxGrid2ToolbarElement;
				if (element != null && element.Id == id) return element;
			}
			return null;
		}
	}
}
