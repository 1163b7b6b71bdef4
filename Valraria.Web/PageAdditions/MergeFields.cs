namespace Valraria.External
{
	/// <summary>
	/// The kinds of record whose fields the merge-field list shows (its "ownertype"), numbered as the
	/// column setups' window modes that open it.
	/// </summary>
	public enum View
	{
		AddressBook = 1,
		Opportunities = 2,
		Cases = 3,
		Campaigns = 4
	}
}
