/*
 * Pairs a MandatoryDefinition with an index and a name; it holds no logic of its own.
 */
using System;
using System.Xml.Serialization;

namespace Valraria.Data
{
	public class MandatoryFieldDef
	{

	    public MandatoryDefinition Value;
	    public int Index;
	    public string Name;
	}
}
