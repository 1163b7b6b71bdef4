namespace Valraria.Administrator
{
	public partial class StrResourceMgr
	{
		/// <summary>The string sets a page reads from: the HTML interface's is the built-in default set (-1).</summary>
		public enum eStringIndex
		{
			stringHTML = -1
		}

		/// <summary>A string of the HTML interface's set.</summary>
		public string GetString(string name) { return GetString((int)eStringIndex.stringHTML, name); }
	}
}
