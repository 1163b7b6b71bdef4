namespace Valraria.Enums
{
	/// <summary>Where StrResourceMgr takes a string from: the resources.</summary>
	public enum StrType { RES }
}
