using Valraria.Administrator;

// The fields of Wireless pages that their code uses but declares in no part of the class.

namespace Valraria.Wireless
{
	public partial class SessionTimeout
	{
		/// <summary>The session's string resource manager, read in Page_Load.</summary>
		private StrResourceMgr m_StrMgr;
	}
}

namespace Valraria.Wireless.Content.MaxMobile
{
	public partial class _Default
	{
		/// <summary>The session's string resource manager, read in SetInterfaceStrings.</summary>
		private StrResourceMgr m_StrMgr;
	}
}
