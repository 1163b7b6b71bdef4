using System;
using System.Collections.Specialized;
using System.DirectoryServices;
using IISOle;
using System.IO;
using System.Threading;
using System.Web;
using System.Runtime.InteropServices;


namespace Valraria.Employee
{
    /// <summary>
    /// This helper class basically enables downloading a non-web content for user.
    /// </summary>
    public class DownloadHelper
    {
        public const string SessionKey = "__DownloadHelper__";

        /// <summary>
        /// Returns the url for the generic file downloading page.
        /// </summary>        
        public static string GetDownloadPageUrl(System.Web.UI.Page page)
        {
            return page.Request.ApplicationPath + "/Content/DownloadFile.aspx";
        }

        public static string GetMimeType(string extension, System.Web.UI.Page page) {
            NameValueCollection nv;
            // The MIME map is read from IIS once per session and reused; changes made in IIS are
            // not seen until a new session.
            if (page.Session[SessionKey] == null) {
                nv = new NameValueCollection();
                DirectoryEntry entry = new DirectoryEntry("IIS://LocalHost/MimeMap");
                PropertyValueCollection pvc = entry.Properties["MimeMap"];

                foreach (object m in pvc) {
                    IISOle.IISMimeType mm = m as IISOle.IISMimeType;
                    if (mm != null) {
                        // NameValueCollection keys ignore case, and a repeated extension keeps all
                        // values joined by commas.
                        nv.Add(mm.Extension, mm.MimeType);
                    }
                }

                page.Session.Add(SessionKey, nv);
            } else {
                nv = (NameValueCollection)page.Session[SessionKey];
            }

            // An extension absent from the map returns null.
            return nv[extension];
        }        

        /// <summary>
        /// Downloads a file to current client's browwer.
        /// </summary>
        /// <param name="fileUrl">The url of the file to be downloaded.</param>
        /// <param name="forceDownload">Forces the file to be saved locally</param>
        /// <param name="page">The calling page.</param>
        public static void Download(string fileUrl, bool forceDownload, System.Web.UI.Page page)
        {                
            try
            {
                long contentLength = -1;
		
                string filename = page.MapPath(fileUrl);
                if (!File.Exists(filename))
                {
                    throw new Exception("File does not exist.");
                }
                
                FileInfo fi = new FileInfo(filename);
                contentLength = fi.Length;                

                string name = Path.GetFileName(filename);
                string extension = Path.GetExtension(filename);

                // Find the mime type based on the file extension.
                string mimeType = GetMimeType(extension, page);

                page.Response.ClearContent();

                if (forceDownload)
                    page.Response.AppendHeader("content-disposition", "attachment; filename=" + name);

                // A null mimeType differs from "", so the content type is set to null for unmapped
                // extensions.
                if (mimeType != "")
                    page.Response.ContentType = mimeType;

                if (contentLength != -1)
                    page.Response.AddHeader("Content-Length", contentLength.ToString());
               
                page.Response.TransmitFile(filename);
                // Response.End raises ThreadAbortException to stop the page; the catch below
                // expects that.
                page.Response.End();                
            }
            catch (ThreadAbortException) {
                // It's normal to catch this exception.
            }
            catch (COMException) {
                page.Response.Write("Download failed: Cannot access IIS MimeMaps.<br/>Please contact your administrator.");
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
    }
}
