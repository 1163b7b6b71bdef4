// Part of the stand-in for the ASP.NET mobile controls: panels, forms and device-specific templates.
// A <DeviceSpecific> holds <Choice> elements; a panel shows the ContentTemplate of the first choice
// (no device filter is evaluated) in its Content container.
using System;
using System.Collections;
using System.ComponentModel;

namespace System.Web.UI.MobileControls
{
	public class Panel : MobileControl
	{
		private DeviceSpecific deviceSpecific;
		private TemplateContainer content;

		/// <summary>
		/// Only stored in this stub; nothing here splits a panel over several screens, as the
		/// mobile controls do when Paginate is set.
		/// </summary>
		public bool Paginate { get; set; }

		public DeviceSpecific DeviceSpecific
		{
			get { return deviceSpecific; }
			set { deviceSpecific = value; }
		}

		/// <summary>The container of the panel's content template, or null if it has none.</summary>
		public Panel Content
		{
			get
			{
				EnsureTemplatedUI();
				return content;
			}
		}

		protected override void AddParsedSubObject(object obj)
		{
			if (obj is DeviceSpecific)
				deviceSpecific = (DeviceSpecific)obj;
			base.AddParsedSubObject(obj);
		}

		protected override void OnInit(EventArgs e)
		{
			EnsureTemplatedUI();
			base.OnInit(e);
		}

		private void EnsureTemplatedUI()
		{
			if (content != null || deviceSpecific == null)
				return;
			DeviceSpecificChoice choice = deviceSpecific.SelectedChoice;
			if (choice == null || choice.ContentTemplate == null)
				return;
			content = new TemplateContainer();
			if (ID != null)
				content.ID = ID + "Content";
			choice.ContentTemplate.InstantiateIn(content);
			Controls.AddAt(0, content);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			RenderChildren(writer);
		}
	}

	/// <summary>Holds the controls of an instantiated template; names them apart from the rest of the page.</summary>
	public class TemplateContainer : Panel, INamingContainer
	{
	}

	public class Form : Panel, IPostBackEventHandler
	{
		private static readonly object EventActivate = new object();
		private static readonly object EventDeactivate = new object();

		public string Title
		{
			get { return (string)ViewState["Title"] ?? ""; }
			set { ViewState["Title"] = value; }
		}

		public string Action { get; set; }
		/// <summary>
		/// A string written into the form tag as given, whereas the mobile controls' Form.Method is
		/// a FormMethod value, Post by default.
		/// </summary>
		public string Method { get; set; } = "post";

		private TemplateContainer header, footer;
		private bool headerFooterMade;

		/// <summary>The container of the header template of the form's device-specific choice, or null.</summary>
		public Panel Header
		{
			get
			{
				EnsureHeaderFooter();
				return header;
			}
		}

		/// <summary>The container of the footer template of the form's device-specific choice, or null.</summary>
		public Panel Footer
		{
			get
			{
				EnsureHeaderFooter();
				return footer;
			}
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			EnsureHeaderFooter();
		}

		/// <summary>The header goes before the form's other controls, the footer after them.</summary>
		private void EnsureHeaderFooter()
		{
			if (headerFooterMade || DeviceSpecific == null)
				return;
			headerFooterMade = true;
			DeviceSpecificChoice choice = DeviceSpecific.SelectedChoice;
			if (choice == null)
				return;
			if (choice.HeaderTemplate != null)
			{
				header = new TemplateContainer();
				header.ID = ID + "Header";
				choice.HeaderTemplate.InstantiateIn(header);
				Controls.AddAt(0, header);
			}
			if (choice.FooterTemplate != null)
			{
				footer = new TemplateContainer();
				footer.ID = ID + "Footer";
				choice.FooterTemplate.InstantiateIn(footer);
				Controls.Add(footer);
			}
		}

		public event EventHandler Activate
		{
			add { Events.AddHandler(EventActivate, value); }
			remove { Events.RemoveHandler(EventActivate, value); }
		}

		public event EventHandler Deactivate
		{
			add { Events.AddHandler(EventDeactivate, value); }
			remove { Events.RemoveHandler(EventDeactivate, value); }
		}

		internal void RaiseActivate()
		{
			OnActivate(EventArgs.Empty);
		}

		internal void RaiseDeactivate()
		{
			OnDeactivate(EventArgs.Empty);
		}

		protected virtual void OnActivate(EventArgs e)
		{
			EventHandler handler = (EventHandler)Events[EventActivate];
			if (handler != null)
				handler(this, e);
		}

		protected virtual void OnDeactivate(EventArgs e)
		{
			EventHandler handler = (EventHandler)Events[EventDeactivate];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>A link to "#FormID" posts back here and makes that form the active one.</summary>
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
		{
			if (eventArgument != null && eventArgument.StartsWith("#"))
			{
				Form target = MobilePage.GetForm(eventArgument.Substring(1));
				if (target != null)
					MobilePage.ActiveForm = target;
			}
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.WriteBeginTag("form");
			writer.WriteAttribute("id", ClientID);
			writer.WriteAttribute("method", Method);
			writer.WriteAttribute("action", string.IsNullOrEmpty(Action) ? Page.Request.FilePath + Page.Request.Url.Query : ResolveMobileUrl(Action), true);
			writer.Write(HtmlTextWriter.TagRightChar);
			writer.WriteLine();
			writer.WriteBeginTag("input");
			writer.WriteAttribute("type", "hidden");
			writer.WriteAttribute("name", MobilePage.StateField);
			writer.WriteAttribute("value", MobilePage.StateFieldValue, true);
			writer.Write(HtmlTextWriter.SelfClosingTagEnd);
			writer.WriteLine();
			RenderChildren(writer);
			writer.WriteEndTag("form");
			writer.WriteLine();
		}
	}

	public class DeviceSpecificControlBuilder : ControlBuilder
	{
		public override Type GetChildControlType(string tagName, IDictionary attribs)
		{
			return string.Equals(tagName, "Choice", StringComparison.OrdinalIgnoreCase) ? typeof(DeviceSpecificChoice) : null;
		}

		public override bool AllowWhitespaceLiterals()
		{
			return false;
		}
	}

	[ControlBuilder(typeof(DeviceSpecificControlBuilder))]
	public class DeviceSpecific : Control
	{
		private readonly DeviceSpecificChoiceCollection choices = new DeviceSpecificChoiceCollection();

		public DeviceSpecificChoiceCollection Choices
		{
			get { return choices; }
		}

		/// <summary>The first choice without a filter, else the first choice.</summary>
		public DeviceSpecificChoice SelectedChoice
		{
			// The mobile controls take the first choice whose filter the device passes, and take
			// none when no choice passes. No filter is tested here, so a filtered choice ahead of
			// an unfiltered one is never chosen, and a page whose choices are all filtered still
			// gets the first.
			get
			{
				foreach (DeviceSpecificChoice c in choices)
					if (string.IsNullOrEmpty(c.Filter))
						return c;
				return choices.Count > 0 ? choices[0] : null;
			}
		}

		public bool HasTemplates
		{
			get { return SelectedChoice != null && SelectedChoice.ContentTemplate != null; }
		}

		protected override void AddParsedSubObject(object obj)
		{
			if (obj is DeviceSpecificChoice)
				choices.Add((DeviceSpecificChoice)obj);
		}

		protected override void Render(HtmlTextWriter writer)
		{
		}
	}

	[ParseChildren(true)]
	public class DeviceSpecificChoice : Control
	{
		private readonly IDictionary contents = new Hashtable(StringComparer.OrdinalIgnoreCase);

		public string Filter { get; set; }
		public string Xmlns { get; set; }
		public string Argument { get; set; }

		/// <summary>Property values that the choice sets on its owner (e.g. "ImageUrl").</summary>
		public IDictionary Contents
		{
			get { return contents; }
		}

		[PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(TemplateContainer))]
		public ITemplate ContentTemplate { get; set; }

		[PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(TemplateContainer))]
		public ITemplate HeaderTemplate { get; set; }

		[PersistenceMode(PersistenceMode.InnerProperty), TemplateContainer(typeof(TemplateContainer))]
		public ITemplate FooterTemplate { get; set; }
	}

	public class DeviceSpecificChoiceCollection : CollectionBase
	{
		public DeviceSpecificChoice this[int index]
		{
			get { return (DeviceSpecificChoice)List[index]; }
		}

		public void Add(DeviceSpecificChoice choice)
		{
			List.Add(choice);
		}
	}
}
