using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Valraria.External;
using Xunit;

namespace Valraria.Tests
{
	/// <summary>The customer portal's file download: the content type that it sends for a file's extension.</summary>
	public class DownloadTests
	{
		[Fact]
		public void ContentTypeComesFromTheServersMimeMap()
		{
			Page page = new Page();
			HttpContext context = new HttpContext(new HttpRequest("DownloadFile.aspx", "http://localhost/External/Content/DownloadFile.aspx", "file=files/report.pdf"), new HttpResponse(new StringWriter()));
			SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("s", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
			HttpContext.Current = context;
			try
			{
				Assert.Equal("application/pdf", DownloadHelper.GetMimeType(".pdf", page));
				// Path.GetExtension keeps the file name's case; the map's keys ignore it
				Assert.Equal("text/plain", DownloadHelper.GetMimeType(".TXT", page));
				Assert.Null(DownloadHelper.GetMimeType(".zzqq", page));
			}
			finally
			{
				HttpContext.Current = null;
			}
		}
	}
}
