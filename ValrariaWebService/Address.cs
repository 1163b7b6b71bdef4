/*
 * A postal address made of seven wrapped string fields, each created empty with the object;
 * AbEntry embeds one as its CurrentAddress.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;

public class Address : MxAbObject
{
    public MxString Description = new MxString();
    public MxString AddressLine1 = new MxString();
    public MxString AddressLine2 = new MxString();
    public MxString City = new MxString();
    public MxString StateProvince = new MxString();
    public MxString ZipCode = new MxString();
    public MxString Country = new MxString();
}
