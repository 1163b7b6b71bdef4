/*
 * A flat search condition record: ids, type, a not flag, and start and end values.
 */
using System;

namespace Valraria.Data
{
	public class SearchCatalogNativeRecord
	{
	    public int CatalogId;
	    public int TypeId;
	    public int CodeId;
	    public int StyleId;
	    public int Type;
	    public int NotFlag;
	    public string StartValue;
	    public string EndValue;
	}
}
