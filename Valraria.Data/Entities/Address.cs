/*
 * Defines a postal address with a description, two street lines, city, state or province, zip code
 * and country.
 */
using System.Xml.Serialization;

namespace Valraria.Data
{
	public partial class Address : MxAbObject
	{
	    public MxString Description = new MxString();
	    public MxString AddressLine1 = new MxString();
	    public MxString AddressLine2 = new MxString();
	    public MxString City = new MxString();
	    public MxString StateProvince = new MxString();
	    public MxString ZipCode = new MxString();
	    public MxString Country = new MxString();
	}
}
