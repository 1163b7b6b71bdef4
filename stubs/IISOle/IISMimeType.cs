// Stand-in for the IIS metabase type library (IISOle): the MIME map entry that the Employee
// portal's download helper reads from the metabase's MimeMap property.
namespace IISOle
{
	/// <summary>One entry of the IIS MIME map: a file extension and its MIME type.</summary>
	public interface IISMimeType
	{
		string Extension { get; set; }
		string MimeType { get; set; }
	}
}
