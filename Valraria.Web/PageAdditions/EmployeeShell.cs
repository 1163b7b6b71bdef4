namespace Valraria.Employee.Panels
{
	/// <summary>The phone-list panel's string resources (the part of the class its designer file held).</summary>
	public partial class PhoneList
	{
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;
	}
}

/// <summary>The message box dialog's controls (the fields that its markup declares).</summary>
public partial class Dialogs_MsgBox_MsgBox
{
	protected System.Web.UI.WebControls.Literal pageTitle;
	protected System.Web.UI.WebControls.Label MessageText;
	protected System.Web.UI.WebControls.Button Option1;
	protected System.Web.UI.WebControls.Button Option2;
	protected System.Web.UI.WebControls.Button Option3;
}

/// <summary>Raised where the menu bar is built for a request that has no logged-in data access.</summary>
public class MEUException : System.Exception
{
	public MEUException(string message) : base(message) { }
}

namespace Valraria.Security
{
	/// <summary>Raised by a data access that the session's login does not allow.</summary>
	public class ValrariaSecurityException : System.Exception
	{
		public ValrariaSecurityException(string message) : base(message) { }
	}
}

/// <summary>The no-announcements page's string resources (the part of the class its designer file held).</summary>
public partial class Content_MyWorkDay_Noannouncements
{
	private Valraria.Administrator.StrResourceMgr m_StrMgr;
}

namespace Valraria.Employee.Content
{
	/// <summary>The wait page's string resources (the part of the class its designer file held).</summary>
	public partial class Wait
	{
		private Valraria.Administrator.StrResourceMgr m_StrResMgr;
	}
}

/// <summary>The page tabs control's menu (the field that its markup declares).</summary>
public partial class Controls_PageTabs
{
	protected System.Web.UI.WebControls.Menu menuTabs;
}
