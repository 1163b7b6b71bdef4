using System;

namespace Valraria.Data
{
	[Serializable]
	public class CustomizationStringList : MxList<CustomizationString> { }
}
