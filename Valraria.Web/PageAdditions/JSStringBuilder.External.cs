using System.Web;

public partial class JSStringBuilder
{
	/// <summary>The request that the strings are built for (the dialog pages set it before building).</summary>
	public HttpContext CurrentContext;
}
