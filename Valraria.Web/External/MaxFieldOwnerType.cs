/*
 * Fixed string codes for the AbEntry, Opportunity and CustomerCase owner kinds.
 */
namespace Valraria.External
{
	public struct MaxFieldOwnerType
	{
		public const string AbEntry = "ABENTRY";
		public const string Opportunity = "OPPORTUNITY";
		public const string CustomerCase = "CSCASE";
	}
}
