// Stand-in for the IIS Active DS type library (IISOle): the MIME-map entry of the IIS metabase,
// with the members that the customer portal's download helper reads.
namespace IISOle
{
	public class IISMimeType
	{
		public string Extension = "";
		public string MimeType = "";
	}
}
