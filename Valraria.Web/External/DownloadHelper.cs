using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;
using System.DirectoryServices;
using IISOle;
using System.IO;

namespace Valraria.External
{
    /// <summary>
    /// Summary description for DownloadHelper.
    /// </summary>
    public class DownloadHelper
    {
        public const string SessionKey = "__DownloadHelper__";

        public DownloadHelper()
        {
        }

        public static string GetDownloadPageUrl(Page page)
        {
            // Builds the URL from the application root so it works from pages at any folder depth.
            return(page.Request.ApplicationPath + "/Content/DownloadFile.aspx");
	    }

        public static string GetMimeType(string extension, Page page)
        {
            NameValueCollection MimeTypes;

            // The IIS metabase is read once per session and the extension-to-type map is cached in
            // session state under SessionKey.
            if (page.Session[SessionKey] == null)
            {
                MimeTypes = new NameValueCollection();

                // Use the System.DirectoryServices to Get MimeMaps
                DirectoryEntry mimemap = new DirectoryEntry("IIS://LocalHost/MimeMap");
                PropertyValueCollection vals = mimemap.Properties["MimeMap"];
                foreach (object val in vals)
                {
                    // Entries that are not IISMimeType objects are skipped, not treated as errors.
                    IISMimeType v = val as IISOle.IISMimeType;
                    if(v != null)
                    {
                        MimeTypes.Add(v.Extension, v.MimeType);
                    }
                }

                page.Session.Add(SessionKey, MimeTypes);
            }
            else
            {
                MimeTypes = (NameValueCollection)page.Session[SessionKey];
            }

            // Lookup uses the extension as returned by Path.GetExtension, including the leading
            // dot; an unknown extension gives null.
            return MimeTypes[extension];
        }

        public static void Download(string fileUrl, bool forceDownload, Page page)
        {
            try
            {
                long fileSize = -1;

                // Determine the full path of the file
                string fullFilePath = page.MapPath(fileUrl);

                // Check if the file exists
                if (!File.Exists(fullFilePath))
                {
                    throw(new Exception("File does not exist."));
                }

                // Create a file info object
                FileInfo fileInfo = new FileInfo(fullFilePath);

                // Determine file size
                fileSize = fileInfo.Length;

                // Get the filename
                string fileName = Path.GetFileName(fullFilePath);

                // Get the type of file
                string extension = Path.GetExtension(fullFilePath);

                // Check if the content type is set
                string contentType = GetMimeType(extension, page);
                // A null content type (unknown extension) passes this check, so AppendHeader is
                // called with null.
                if(contentType != "")
                {
                    page.Response.AppendHeader("content-type", contentType);
                }

                // Check if the file size is set
                if(fileSize != -1)
                {
                    page.Response.AppendHeader("content-length", fileSize.ToString());
                }

                // Determine if the file is to be downloaded
                if(forceDownload)
                {
                    // The filename is quoted so names with spaces survive in the attachment
                    // header.
                    page.Response.AppendHeader("content-disposition", "attachment; filename=\"" + fileName + "\"");
                }

                // Write the bytes to the response 
                page.Response.TransmitFile(fullFilePath);

                // End the page
                page.Response.End();
            }
            catch(System.Threading.ThreadAbortException exception)
            {
                // Response.End aborts the thread to stop the page, so this exception is the normal
                // end of a successful download and is only logged.
                System.Diagnostics.Debug.WriteLine(exception.Message);
            }
            catch(System.Runtime.InteropServices.COMException)
            {
                // COMException here comes from reading the IIS metabase through ADSI, which needs
                // local IIS access rights.
                page.Response.Write("Download failed: Cannot access IIS MimeMaps.<br/>Please contact your administrator.");
            }
            catch(Exception exception)
            {
                throw exception;
            }
        }

    }
}
