/*
 * Static page helpers that read the logged-in user from the session, emit small client scripts and
 * title tags, and hold a tooltip constant and an email parameter enum. Script helpers either
 * register blocks through ClientScript, which keeps one block per type and key, or append literal
 * script controls to the page.
 */
using System;
using System.Web.UI;
using Valraria.Data;

namespace Valraria.Employee.StaticClasses
{

	public class SessionShortcut
	{
		public SessionShortcut()
		{
		}

		public static User whoami(Page page)
		{
			// Returns null when no user is stored, since casting null succeeds.
			return (User)page.Session["loggedInUser"];
		}
	}

	public class ToolTips
	{
		public const string CancelEditMode = "Cancel Edit mode";

		public ToolTips()
		{
		}
	}

	public class JavaScript
	{
		public JavaScript()
		{
		}

		public static void CloseWindow(Page page)
		{
			// The key closeWindow is shared with the other overload, so only the first
			// registration on a page takes effect.
			page.ClientScript.RegisterClientScriptBlock(page.GetType(), "closeWindow",
				"if (typeof window_close == 'function' )  { window_close(); } else { window.close(); }", true);
		}

		public static void CloseWindow(Page page, string retValue)
		{
			if (retValue != null)
			{
				// Backslashes are escaped before quotes; in the reverse order, the backslash added
				// before each quote would itself be doubled. Example: a"b becomes a\"b inside the
				// JavaScript string.
				page.ClientScript.RegisterClientScriptBlock(page.GetType(), "closeWindow",
					string.Format("if (typeof window_close == 'function' )  {{ window_close(\"{0}\"); }} else {{window.returnValue=\"{0}\"; window.close(); }}",
						retValue.Replace("\\", "\\\\").Replace("\"", "\\\"")), true);
				return;
			}
			CloseWindow(page);
		}

		public static void SetFocusOn(Page page, string setFocusOn)
		{
			if (setFocusOn != string.Empty)
				page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(string.Format("setFocus(\"{0}\");", setFocusOn))));
		}

		public static void SelectContent(Page page, string sTextBoxClientID)
		{
			if (sTextBoxClientID != string.Empty)
				page.Controls.Add(new LiteralControl(SessionVars.ScriptEnclose(string.Format("try {{ document.getElementById (\"{0}\").select();}} catch(e){{}}", sTextBoxClientID))));
		}

		public static void AppCaption(Page page, string Caption)
		{
			page.Response.Write("<title>" + string.Format(Resources.Internal.GEN_PORTAL_PAGE_TITLE, page.Session["WorkspaceName"], Caption) + "</title>");
		}

		public static void DialogCaption(Page page, string Caption)
		{
			page.Response.Write(string.Format("<title>{0}</title>", Caption));
		}

		public static void SetDefaultButton(Page page, string ControlID)
		{
			page.ClientScript.RegisterClientScriptBlock(page.GetType(), string.Format("setDefaultButton_{0}", ControlID),
				string.Format("submitButton = document.getElementById (\"{0}\" );", ControlID), true);
		}
	}

	public class Email
	{
		public Email()
		{
		}

		public enum EmailParameterType
		{
			NothingSelected = 0,
			OneKey = 1,
			BunchOfKeys = 2,
			KeyAndEmail = 3,
			/// <summary>
			/// These aliases share values with the first four members, so ValrariaClick2Email
			/// equals OneKey (1); only ExternalEmailAddress adds a new value.
			/// </summary>
			ValrariaClick2EmailEmpty = NothingSelected,
			ValrariaClick2Email = OneKey,
			ValrariaMultipleKeyClick2Email = BunchOfKeys,
			ExternalEmailAddress = 4
		}
	}
}
