/*
 * Renders the toolbar of the tabbed dialogs as plain links and spans. A MaxToolbarButton draws an
 * image and text, and on click runs OnClickMethod and then posts back to raise Click. A
 * MaxToolbarDropdown draws a link that toggles a hidden div holding its child commands, and a
 * command closes that div by id before running. Disabled state is computed on every use from the
 * button's flags and the dialog's mode, both when rendering and when a post-back arrives.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Valraria.Web.UI
{
	/// <summary>A toolbar button of the tabbed dialogs: an image (its disabled image when disabled) and a text; a click posts back or runs OnClickMethod.</summary>
	public class MaxToolbarButton : WebControl, IPostBackEventHandler
	{
		public string ImageUrl = "";
		public string DisabledImageUrl = "";
		public string Text = "";
		public string Tooltip = "";
		public string OnClickMethod = "";
		public string Alignment = "";
		public bool Disabled;
		/// <summary>Disabled while the dialog views (not edits) its entry.</summary>
		public bool DisabledInViewMode;
		/// <summary>Disabled for want of the user's rights.</summary>
		public bool DisabledAccess;

		public event EventHandler Click;

		public MaxToolbarButton() : base(HtmlTextWriterTag.A) { }
		public MaxToolbarButton(string imageUrl) : this() { ImageUrl = imageUrl; }

		protected bool IsDisabled
		{
			get
			{
				MaxTabbedDialog dialog = Page as MaxTabbedDialog;
				// Any one flag disables the button; DisabledInViewMode takes effect only on a
				// MaxTabbedDialog page whose Mode is View.
				return Disabled || DisabledAccess || (DisabledInViewMode && dialog != null && dialog.Mode == MaxTabbedDialogMode.View);
			}
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			// Disabled state is checked again on the server, so a post-back from a button that is
			// disabled now raises no Click.
			if (!IsDisabled && Click != null) Click(this, EventArgs.Empty);
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			base.AddAttributesToRender(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, IsDisabled ? "toolbar_button_disabled" : "toolbar_button");
			if (Tooltip.Length > 0) writer.AddAttribute(HtmlTextWriterAttribute.Title, Tooltip);
			if (Alignment.Length > 0) writer.AddStyleAttribute("float", Alignment);
			if (!IsDisabled)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
				// Without a Click handler no post-back script is written, so the click only runs
				// OnClickMethod and stops the link from navigating.
				string postBack = Click != null ? Page.ClientScript.GetPostBackEventReference(this, "") + ";return false;" : "return false;";
				// a command of a toolbar menu closes its menu first
				string hideMenu = Parent is MaxToolbarDropdown ? "document.getElementById('" + Parent.ID + "').style.display='none';" : "";
				// For example, with OnClickMethod "f()" and a Click handler inside a menu, the
				// script hides the menu, calls f(), posts back, then returns false.
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, hideMenu + (OnClickMethod.Length > 0 ? OnClickMethod + ";" + postBack : postBack));
			}
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			// The disabled image is used only when one is set; otherwise a disabled button keeps
			// its normal image.
			string image = IsDisabled && DisabledImageUrl.Length > 0 ? DisabledImageUrl : ImageUrl;
			if (image.Length > 0)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Src, image);
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, Tooltip);
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			if (Text.Length > 0) writer.WriteEncodedText(Text);
		}
	}

	/// <summary>A toolbar menu: a button that opens the list of its commands (its child controls).</summary>
	public class MaxToolbarDropdown : MaxToolbarButton
	{
		public string DownArrowImageUrl = "";
		public string ContainerCssClass = "";
		/// <summary>
		/// Hides WebControl.Width with a plain pixel count; 0 leaves the menu's width unset.
		/// </summary>
		public new int Width;

		public MaxToolbarDropdown() { Alignment = ""; }
		public MaxToolbarDropdown(int width) : this() { Width = width; }

		/// <summary>
		/// Replaces the whole button rendering, so the dropdown's own link only toggles its menu
		/// and never posts back or runs OnClickMethod.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Class, ("toolbar_dropdown " + ContainerCssClass).Trim());
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, IsDisabled ? "return false;" :
				"var m=document.getElementById('" + ID + "');m.style.display=m.style.display=='none'?'block':'none';return false;");
			writer.RenderBeginTag(HtmlTextWriterTag.A);
			string image = IsDisabled && DisabledImageUrl.Length > 0 ? DisabledImageUrl : ImageUrl;
			if (image.Length > 0) { writer.AddAttribute(HtmlTextWriterAttribute.Src, image); writer.RenderBeginTag(HtmlTextWriterTag.Img); writer.RenderEndTag(); }
			writer.WriteEncodedText(Text);
			if (DownArrowImageUrl.Length > 0) { writer.AddAttribute(HtmlTextWriterAttribute.Src, DownArrowImageUrl); writer.RenderBeginTag(HtmlTextWriterTag.Img); writer.RenderEndTag(); }
			writer.RenderEndTag();
			// The div starts hidden and carries the ID that both the toggle script and its
			// commands' hide script look up.
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ID);
			writer.AddStyleAttribute("display", "none");
			if (Width > 0) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width + "px");
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "toolbar_menu");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			RenderChildren(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
	}

	/// <summary>A command of a toolbar menu.</summary>
	public class MaxToolbarDropdownCommand : MaxToolbarButton
	{
		/// <summary>
		/// Wrapping each command in a div puts it on its own line inside the menu.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			base.Render(writer);
			writer.RenderEndTag();
		}
	}

	public class MaxToolbarSeparator : Control
	{
		protected override void Render(HtmlTextWriter writer) { writer.Write("<span class=\"toolbar_separator\"></span>"); }
	}

	public class MaxToolbarDropdownSeparator : Control
	{
		protected override void Render(HtmlTextWriter writer) { writer.Write("<hr class=\"toolbar_menu_separator\" />"); }
	}
}
