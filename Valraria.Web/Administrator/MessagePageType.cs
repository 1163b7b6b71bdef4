namespace Valraria.Administrator
{
	/// <summary>The buttons of the address-book manager's message view.</summary>
	public enum MessagePageType
	{
		OK,
		OKCANCEL,
		YESNO
	}
}
