/*
 * A named resource, classed by a ResourceType enum.
 */
using System;

namespace Valraria.Data
{
	public class Resource : MxAbObject
	{
	    public MxString Name = new MxString();

	    public ResourceType Type;
	}
}
