namespace Valraria.Data
{
	public partial class AbEntryAccess
	{
		/// <summary>Stores the user's default entry with the rights it holds.</summary>
		public void SetDefaultEntry(DefaultEntry entry, string userKey) { SetDefaultEntry(entry, null, userKey); }
	}
}
