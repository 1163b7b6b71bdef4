using Valraria.Enums;

namespace Valraria.Utilities
{
}

namespace Valraria.Administrator
{
	public partial class StrResourceMgr
	{
		/// <summary>The string of the resources (the built-in set's customization, -1).</summary>
		public string GetString(StrType type, string strResourceId)
		{
			return this.GetString((int)eStringIndex.stringHTML, strResourceId);
		}
	}
}
