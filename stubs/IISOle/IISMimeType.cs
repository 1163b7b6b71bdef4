// Stand-in for the IIS Active DS type library (IISOle): the MIME-map entry of the IIS metabase
// (IISMimeType, made as MimeMapClass), with the members that the programs read and set.
namespace IISOle
{
	public class IISMimeType
	{
		public string Extension = "";
		public string MimeType = "";
	}

	public class MimeMapClass : IISMimeType
	{
	}
}
