// Stand-in for the ASP.NET mobile controls (System.Web.Mobile.dll), whose Mono build holds no public
// type: a mobile page renders its active form as plain HTML, keeps its view state in the session
// (a short history of states, named by the __VIEWSTATE field), and posts back with plain forms and
// links, so that pages work without script. Posted field names use ':' between naming containers,
// as the mobile controls do.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Web;
using System.Web.Mobile;
using System.Web.UI.MobileControls.Adapters;

namespace System.Web.UI.MobileControls
{
	public class MobilePage : Page
	{
		internal const string StateField = "__VIEWSTATE";
		const string StateSessionKey = "__MobileViewState";
		const string ActiveFormKey = "__ActiveForm";
		internal const string MissingStateMessage = "The page requires session state that is no longer available. Either the session has expired, the client did not send a valid session cookie, or the session state history size is too small. Try increasing the history size or session expiry limit.";

		private Form activeForm;
		private Form activatedForm;
		private string stateFieldValue = "";
		private NameValueCollection postedValues;

		public MobilePage()
		{
			HistorySize = 6;
		}

		/// <summary>Number of view states of this page that the session keeps for posts back.</summary>
		public int HistorySize { get; set; }

		public virtual MobileCapabilities Device
		{
			get { return (MobileCapabilities)Request.Browser; }
		}

		/// <summary>The form that the page renders; the first form of the page until another is set.</summary>
		public Form ActiveForm
		{
			get
			{
				if (activeForm == null)
				{
					foreach (Control c in Controls)
					{
						if (c is Form)
						{
							activeForm = (Form)c;
							break;
						}
					}
				}
				return activeForm;
			}
			set
			{
				Form old = ActiveForm;
				activeForm = value;
				if (value != null && value != old)
				{
					if (old != null && activatedForm == old)
						old.RaiseDeactivate();
					activatedForm = value;
					value.RaiseActivate();
				}
			}
		}

		public Form GetForm(string id)
		{
			return FindControl(id) as Form;
		}

		public void RedirectToMobilePage(string url)
		{
			Response.Redirect(url, true);
		}

		public void RedirectToMobilePage(string url, bool endResponse)
		{
			Response.Redirect(url, endResponse);
		}

		/// <summary>Posted fields named with ':' (and image buttons' .x/.y) are handed on under the names of the controls.</summary>
		protected override void OnInit(EventArgs e)
		{
			// The page keeps its own view state (there is no HtmlForm to ask for it).
			RegisterViewStateHandler();
			base.OnInit(e);
		}

		protected override NameValueCollection DeterminePostBackMode()
		{
			NameValueCollection posted = base.DeterminePostBackMode();
			if (posted == null)
				return null;
			postedValues = new NameValueCollection();
			foreach (string key in posted.AllKeys)
			{
				if (key == null)
					continue;
				string name = key;
				if (name.EndsWith(".y"))
					continue;
				if (name.EndsWith(".x"))
					name = name.Substring(0, name.Length - 2);
				name = name.Replace(':', '$');
				foreach (string value in posted.GetValues(key))
					postedValues.Add(name, value);
			}
			return postedValues;
		}

		protected override object LoadPageStateFromPersistenceMedium()
		{
			string field = postedValues == null ? null : postedValues[StateField];
			if (string.IsNullOrEmpty(field))
				return null;
			if (field[0] != '@')
				return new LosFormatter().Deserialize(field);
			Hashtable history = Context.Session == null ? null : Context.Session[StateSessionKey] as Hashtable;
			if (history == null || !history.ContainsKey(field))
				throw new Exception(MissingStateMessage);
			return history[field];
		}

		protected override void SavePageStateToPersistenceMedium(object state)
		{
			if (Context.Session == null)
			{
				StringWriter sw = new StringWriter();
				new LosFormatter().Serialize(sw, state);
				stateFieldValue = sw.ToString();
				return;
			}
			Hashtable history = Session[StateSessionKey] as Hashtable;
			if (history == null)
			{
				history = new Hashtable();
				Session[StateSessionKey] = history;
			}
			int next = history.ContainsKey("seq") ? (int)history["seq"] + 1 : 1;
			history["seq"] = next;
			history.Remove("@" + (next - HistorySize));
			stateFieldValue = "@" + next;
			history[stateFieldValue] = state;
		}

		protected override object SaveViewState()
		{
			if (ActiveForm != null)
				ViewState[ActiveFormKey] = ActiveForm.ID;
			return base.SaveViewState();
		}

		protected override void LoadViewState(object savedState)
		{
			base.LoadViewState(savedState);
			string id = ViewState[ActiveFormKey] as string;
			if (activeForm == null && id != null)
				activeForm = activatedForm = GetForm(id);
		}

		protected override void OnPreRender(EventArgs e)
		{
			// A form shown for the first time in this request is activated before it renders.
			if (ActiveForm != null && activatedForm != ActiveForm)
			{
				activatedForm = ActiveForm;
				ActiveForm.RaiseActivate();
			}
			base.OnPreRender(e);
		}

		protected override HtmlTextWriter CreateHtmlTextWriter(TextWriter tw)
		{
			return new HtmlMobileTextWriter(tw);
		}

		/// <summary>The value of the state field that the rendered form and links carry back.</summary>
		internal string StateFieldValue
		{
			get { return stateFieldValue; }
		}

		/// <summary>A link that posts back to the page (by GET), raising the target's postback event.</summary>
		internal string GetPostBackUrl(Control target, string argument)
		{
			return Request.FilePath + "?" + StateField + "=" + HttpUtility.UrlEncode(stateFieldValue)
				+ "&__EVENTTARGET=" + HttpUtility.UrlEncode(target.UniqueID)
				+ "&__EVENTARGUMENT=" + HttpUtility.UrlEncode(argument);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			Form form = ActiveForm;
			writer.Write("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\" /><meta name=\"viewport\" content=\"width=device-width\" /><title>");
			if (form != null)
				writer.WriteEncodedText(form.Title ?? "");
			writer.Write("</title></head><body>\n");
			if (form != null)
				form.RenderControl(writer);
			writer.Write("</body></html>\n");
		}
	}
}
