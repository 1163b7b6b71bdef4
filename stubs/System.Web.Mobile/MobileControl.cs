// Part of the stand-in for the ASP.NET mobile controls: the base control and the simple controls
// (Label, TextBox, Command, Link, PhoneCall, Image), each rendered as plain HTML.
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.ComponentModel;
using System.Web.UI.MobileControls.Adapters;
using System.Web.UI.WebControls;

namespace System.Web.UI.MobileControls
{
	/// <summary>
	/// NotSet for Bold and Italic is -1, so BooleanOption.NotSet is not the default value of the
	/// enum; a field of this type left unset holds False (0), not NotSet.
	/// </summary>
	public enum Alignment { NotSet, Left, Center, Right }
	public enum Wrapping { NotSet, Wrap, NoWrap }
	public enum BooleanOption { NotSet = -1, False = 0, True = 1 }
	public enum FontSize { NotSet, Normal, Small, Large }
	public enum CommandFormat { Button, Link }

	/// <summary>The layout and formatting of a control, as its adapters and the writer read them.</summary>
	public class Style
	{
		public Style()
		{
			Font = new FontInfo();
		}

		internal Style(MobileControl control)
		{
			Alignment = control.Alignment;
			Wrapping = control.Wrapping;
			Font = control.Font;
			ForeColor = control.ForeColor;
			BackColor = control.BackColor;
		}

		public Alignment Alignment { get; set; }
		public Wrapping Wrapping { get; set; }
		public FontInfo Font { get; private set; }
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
	}

	public class FontInfo
	{
		public string Name { get; set; }
		public FontSize Size { get; set; }
		public BooleanOption Bold { get; set; } = BooleanOption.NotSet;
		public BooleanOption Italic { get; set; } = BooleanOption.NotSet;
	}

	public abstract class MobileControl : Control
	{
		private readonly FontInfo font = new FontInfo();

		protected MobileControl()
		{
			BreakAfter = true;
		}

		public virtual Alignment Alignment
		{
			get { object o = ViewState["Alignment"]; return o == null ? Alignment.NotSet : (Alignment)o; }
			set { ViewState["Alignment"] = value; }
		}

		public virtual Wrapping Wrapping
		{
			get { object o = ViewState["Wrapping"]; return o == null ? Wrapping.NotSet : (Wrapping)o; }
			set { ViewState["Wrapping"] = value; }
		}

		public virtual bool BreakAfter
		{
			get { return (bool)ViewState["BreakAfter"]; }
			set { ViewState["BreakAfter"] = value; }
		}

		/// <summary>
		/// StyleReference is stored here but nothing in this stub reads it. Style copies only the
		/// control's own values, so no named style is looked up or merged in, unlike the ASP.NET
		/// mobile controls, where a style reference supplies the values the control leaves unset.
		/// </summary>
		public virtual string StyleReference { get; set; }
		public virtual Color ForeColor { get; set; }
		public virtual Color BackColor { get; set; }

		public virtual FontInfo Font
		{
			get { return font; }
		}

		public MobilePage MobilePage
		{
			get { return Page as MobilePage; }
		}

		public Form Form
		{
			get
			{
				for (Control c = this; c != null; c = c.Parent)
					if (c is Form)
						return (Form)c;
				return null;
			}
		}

		/// <summary>The name a posted field of this control carries: its unique ID with ':' separators.</summary>
		protected string PostedName
		{
			get { return UniqueID.Replace('$', ':'); }
		}

		protected string ResolveMobileUrl(string url)
		{
			if (string.IsNullOrEmpty(url) || url[0] != '~')
				return url;
			return ResolveUrl(url);
		}

		/// <summary>The control's layout and formatting.</summary>
		public Style Style
		{
			get { return new Style(this); }
		}

		/// <summary>Renders through the control's adapter (Html{ControlType}Adapter beside the control's type) if it has one.</summary>
		protected override void Render(HtmlTextWriter writer)
		{
			ControlAdapter adapter = ControlAdapter.For(this);
			if (adapter != null)
			{
				adapter.Render(writer);
				return;
			}
			HtmlMobileTextWriter mobileWriter = (HtmlMobileTextWriter)writer;
			mobileWriter.EnterLayout(Style, BreakAfter);
			RenderContents(writer);
			mobileWriter.ExitLayout(Style, BreakAfter);
		}

		/// <summary>Renders the control itself, without layout (what an adapter's base rendering writes).</summary>
		internal void RenderOwnContents(HtmlTextWriter writer)
		{
			RenderContents(writer);
		}

		protected virtual void RenderContents(HtmlTextWriter writer)
		{
			RenderChildren(writer);
		}

		protected void RenderPostBackLink(HtmlTextWriter writer, Control target, string argument, string text)
		{
			((HtmlMobileTextWriter)writer).RenderLink(MobilePage.GetPostBackUrl(target, argument), text);
		}
	}

	/// <summary>A control whose text may also stand between its tags.</summary>
	public abstract class TextControl : MobileControl
	{
		public virtual string Text
		{
			get { return (string)ViewState["Text"] ?? ""; }
			set { ViewState["Text"] = value; }
		}

		protected override void AddParsedSubObject(object obj)
		{
			if (obj is LiteralControl)
				Text += ((LiteralControl)obj).Text.Trim();
			else
				base.AddParsedSubObject(obj);
		}
	}

	public class Label : TextControl
	{
		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.WriteEncodedText(Text);
		}
	}

	/// <summary>Text written as it stands, with no break after it unless set.</summary>
	public class LiteralText : TextControl
	{
		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.WriteEncodedText(Text);
		}
	}

	public class TextBox : TextControl, IPostBackDataHandler
	{
		private static readonly object EventTextChanged = new object();

		public bool Password { get; set; }
		public bool Numeric { get; set; }
		public int MaxLength { get; set; }
		public int Size { get; set; }
		public string Title { get; set; }

		public event EventHandler TextChanged
		{
			add { Events.AddHandler(EventTextChanged, value); }
			remove { Events.RemoveHandler(EventTextChanged, value); }
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.WriteBeginTag("input");
			writer.WriteAttribute("type", Password ? "password" : (Numeric ? "number" : "text"));
			writer.WriteAttribute("name", PostedName);
			writer.WriteAttribute("id", ClientID);
			if (!Password)
				writer.WriteAttribute("value", Text, true);
			if (MaxLength > 0)
				writer.WriteAttribute("maxlength", MaxLength.ToString());
			if (Size > 0)
				writer.WriteAttribute("size", Size.ToString());
			writer.Write(HtmlTextWriter.SelfClosingTagEnd);
		}

		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string posted = postCollection[postDataKey];
			if (posted == null || posted == Text)
				return false;
			Text = posted;
			return true;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			EventHandler handler = (EventHandler)Events[EventTextChanged];
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}

	public class Command : TextControl, IPostBackEventHandler
	{
		private static readonly object EventClick = new object();
		private static readonly object EventItemCommand = new object();

		public string CommandName
		{
			get { return (string)ViewState["CommandName"] ?? ""; }
			set { ViewState["CommandName"] = value; }
		}

		public string CommandArgument
		{
			get { return (string)ViewState["CommandArgument"] ?? ""; }
			set { ViewState["CommandArgument"] = value; }
		}

		public bool CausesValidation { get; set; } = true;
		public string ImageUrl { get; set; }
		public CommandFormat Format { get; set; }
		public string SoftkeyLabel { get; set; }

		public event EventHandler Click
		{
			add { Events.AddHandler(EventClick, value); }
			remove { Events.RemoveHandler(EventClick, value); }
		}

		public event CommandEventHandler ItemCommand
		{
			add { Events.AddHandler(EventItemCommand, value); }
			remove { Events.RemoveHandler(EventItemCommand, value); }
		}

		protected virtual void OnClick(EventArgs e)
		{
			EventHandler handler = (EventHandler)Events[EventClick];
			if (handler != null)
				handler(this, e);
		}

		protected virtual void OnItemCommand(CommandEventArgs e)
		{
			CommandEventHandler handler = (CommandEventHandler)Events[EventItemCommand];
			if (handler != null)
				handler(this, e);
			RaiseBubbleEvent(this, e);
		}

		/// <summary>A hidden command cannot be pressed: a post naming it raises nothing.</summary>
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			if (!Visible)
				return;
			if (CausesValidation)
				Page.Validate();
			OnClick(EventArgs.Empty);
			OnItemCommand(new CommandEventArgs(CommandName, CommandArgument));
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (Format == CommandFormat.Link)
			{
				RenderPostBackLink(writer, this, "", Text);
				return;
			}
			writer.WriteBeginTag("input");
			if (!string.IsNullOrEmpty(ImageUrl))
			{
				writer.WriteAttribute("type", "image");
				writer.WriteAttribute("src", ResolveMobileUrl(ImageUrl), true);
				writer.WriteAttribute("alt", Text, true);
			}
			else
			{
				writer.WriteAttribute("type", "submit");
				writer.WriteAttribute("value", Text, true);
			}
			writer.WriteAttribute("name", PostedName);
			writer.Write(HtmlTextWriter.SelfClosingTagEnd);
		}
	}

	public class Link : TextControl
	{
		public string NavigateUrl
		{
			get { return (string)ViewState["NavigateUrl"] ?? ""; }
			set { ViewState["NavigateUrl"] = value; }
		}

		public string SoftkeyLabel { get; set; }

		/// <summary>A link to "#FormID" shows that form of the page; any other address is followed.</summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			string text = Text.Length > 0 ? Text : NavigateUrl;
			if (NavigateUrl.StartsWith("#") && Form != null)
				RenderPostBackLink(writer, Form, NavigateUrl, text);
			else
				((HtmlMobileTextWriter)writer).RenderLink(ResolveMobileUrl(NavigateUrl), text);
		}
	}

	public class PhoneCall : TextControl
	{
		public string PhoneNumber { get; set; }
		public string AlternateFormat { get; set; } = "{0} {1}";
		public string AlternateUrl { get; set; }
		public string SoftkeyLabel { get; set; }

		/// <summary>
		/// This stub always writes a tel: link, with the spaces removed from the number. It ignores
		/// AlternateFormat, AlternateUrl and SoftkeyLabel, unlike the ASP.NET PhoneCall, which on a
		/// device that cannot place calls renders the text through AlternateFormat, linking to
		/// AlternateUrl.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			string number = PhoneNumber ?? "";
			((HtmlMobileTextWriter)writer).RenderLink("tel:" + number.Replace(" ", ""), Text.Length > 0 ? Text : number);
		}
	}

	public class Image : MobileControl
	{
		private DeviceSpecific deviceSpecific;

		public string ImageUrl
		{
			get { return (string)ViewState["ImageUrl"] ?? ""; }
			set { ViewState["ImageUrl"] = value; }
		}

		public string AlternateText
		{
			get { return (string)ViewState["AlternateText"] ?? ""; }
			set { ViewState["AlternateText"] = value; }
		}

		public string NavigateUrl
		{
			get { return (string)ViewState["NavigateUrl"] ?? ""; }
			set { ViewState["NavigateUrl"] = value; }
		}

		public string SoftkeyLabel { get; set; }

		/// <summary>Device choices for the image; a choice's ImageUrl stands in for the control's.</summary>
		public DeviceSpecific DeviceSpecific
		{
			get
			{
				if (deviceSpecific == null)
				{
					deviceSpecific = new DeviceSpecific();
					Controls.Add(deviceSpecific);
				}
				return deviceSpecific;
			}
			set { deviceSpecific = value; }
		}

		protected override void AddParsedSubObject(object obj)
		{
			if (obj is DeviceSpecific)
				deviceSpecific = (DeviceSpecific)obj;
			base.AddParsedSubObject(obj);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			string url = ImageUrl;
			DeviceSpecificChoice choice = deviceSpecific == null ? null : deviceSpecific.SelectedChoice;
			if (choice != null && !string.IsNullOrEmpty(choice.Contents["ImageUrl"] as string))
				url = (string)choice.Contents["ImageUrl"];
			if (NavigateUrl.Length > 0)
			{
				writer.WriteBeginTag("a");
				writer.WriteAttribute("href", ResolveMobileUrl(NavigateUrl), true);
				writer.Write(HtmlTextWriter.TagRightChar);
			}
			writer.WriteBeginTag("img");
			writer.WriteAttribute("src", ResolveMobileUrl(url), true);
			writer.WriteAttribute("alt", AlternateText, true);
			writer.Write(HtmlTextWriter.SelfClosingTagEnd);
			if (NavigateUrl.Length > 0)
				writer.WriteEndTag("a");
		}
	}
}
