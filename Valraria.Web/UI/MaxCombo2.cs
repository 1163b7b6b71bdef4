using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI
{
	/// <summary>
	/// A combo box: a text box whose value may be typed or picked from its items (an HTML datalist).
	/// The typed text posts back as Text; TextChanged is raised when it changes.
	/// </summary>
	public partial class MaxCombo2 : TextBox, IPostBackDataHandler
	{
		private readonly ListItemCollection items = new ListItemCollection();

		public ListItemCollection Items { get { return items; } }

		public override string Text
		{
			get { return (string)ViewState["Text"] ?? ""; }
			set { ViewState["Text"] = value ?? ""; }
		}

		public new event EventHandler TextChanged;

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (Page != null) Page.RegisterRequiresPostBack(this);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.AddAttribute("list", ClientID + "_items");
			AddAttributesToRender(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_items");
			writer.RenderBeginTag("datalist");
			foreach (ListItem item in items)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Value, item.Text);
				writer.RenderBeginTag(HtmlTextWriterTag.Option);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}

		public new bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string posted = postCollection[postDataKey];
			if (posted == null || posted == Text) return false;
			Text = posted;
			return true;
		}

		public new void RaisePostDataChangedEvent()
		{
			if (TextChanged != null) TextChanged(this, EventArgs.Empty);
		}
	}
}
