// Part of the stand-in for the ASP.NET mobile controls: device adapters. A control of type N.T is
// rendered by the adapter N.HtmlTAdapter of the same assembly when there is one (the mobile controls
// name their HTML adapters so); else the control renders itself.
using System.Collections;
using System.Web.Mobile;

namespace System.Web.UI.MobileControls.Adapters
{
	public abstract class ControlAdapter
	{
		private static readonly Hashtable adapterTypes = Hashtable.Synchronized(new Hashtable());

		public MobileControl Control { get; set; }

		public MobilePage Page
		{
			get { return Control.MobilePage; }
		}

		public MobileCapabilities Device
		{
			get { return Page.Device; }
		}

		public Style Style
		{
			get { return Control.Style; }
		}

		public virtual void Render(HtmlTextWriter writer)
		{
			Control.RenderOwnContents(writer);
		}

		internal static ControlAdapter For(MobileControl control)
		{
			Type type = control.GetType();
			if (!adapterTypes.ContainsKey(type))
				adapterTypes[type] = type.Assembly.GetType(type.Namespace + ".Html" + type.Name + "Adapter");
			Type adapterType = (Type)adapterTypes[type];
			if (adapterType == null)
				return null;
			ControlAdapter adapter = (ControlAdapter)Activator.CreateInstance(adapterType);
			adapter.Control = control;
			return adapter;
		}
	}

	public class HtmlControlAdapter : ControlAdapter
	{
		public override void Render(HtmlTextWriter writer)
		{
			Render((HtmlMobileTextWriter)writer);
		}

		/// <summary>The control in its layout.</summary>
		public virtual void Render(HtmlMobileTextWriter writer)
		{
			writer.EnterLayout(Style, Control.BreakAfter);
			Control.RenderOwnContents(writer);
			writer.ExitLayout(Style, Control.BreakAfter);
		}

		/// <summary>Writes the attributes that every rendered element of the control carries (its id).</summary>
		protected virtual void AddAttributes(HtmlMobileTextWriter writer)
		{
			writer.WriteAttribute("id", Control.ClientID);
		}
	}

	public class HtmlTextBoxAdapter : HtmlControlAdapter
	{
		protected new TextBox Control
		{
			get { return (TextBox)base.Control; }
		}
	}
}
