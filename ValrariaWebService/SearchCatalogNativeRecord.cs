/*
 * Plain integer-keyed record of one catalog condition, with a not flag and start and end values
 * kept as strings.
 */
using System;
using System.Web;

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
