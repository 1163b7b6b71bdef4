<%@ Page Language="C#" AutoEventWireup="true" Inherits="Valraria.Web.UI.MaxPage" %>
<script runat="server">
	// A library item's file (the library page's item links and Download): written under the portal's
	// Temp/<session>/ and sent by Content/DownloadFile.aspx, as the documents tab sends a record's document.
	protected void Page_Load(object sender, EventArgs e)
	{
		string folder = "Temp/" + Session.SessionID + "/";
		string path = Master.CreateDocumentAccess(LoginString).Download(Request.QueryString["key"], Request.PhysicalApplicationPath + folder);
		Response.Redirect(Request.ApplicationPath + "/Content/DownloadFile.aspx?file=" + Server.UrlEncode(Request.ApplicationPath + "/" + folder + System.IO.Path.GetFileName(path)) + "&force=yes");
	}
</script>
