/*
 * Downloads the article named by the "key" query value into a per-session folder under the
 * application's Temp directory, then opens that file in a new window and closes this popup. The
 * login check runs first; session state carries the application path, temp folder name, address
 * book object and login string between requests. If any step inside the try block throws, the
 * popup just closes.
 */
namespace Valraria.External.Dialogs.News
{
	using System;
    using System.Web;
    using System.Web.Profile;

	public class Article : System.Web.UI.Page
	{
        protected DefaultProfile Profile
        {
            get { return (DefaultProfile)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected System.Web.UI.HtmlControls.HtmlInputHidden currMode;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden iType;

		protected void Page_Load(object sender, System.EventArgs e)
		{
	        ExternalSessionManagement.CheckMainLogin(this, "../../PopupTimeOut.aspx");

			Valraria.External.Images.SetPortalFolderName(ExternalSessionManagement.GetFullPageUrl(this, ""));

			try 
			{
                
				string key = "";
				if (Request.QueryString["key"] != null) 
				{
					// Swapping the token back to "+" after decoding keeps plus signs in the key,
					// since URL decoding turns "+" into a space.
					key = Server.UrlDecode(Request.QueryString["key"].ToString()).Replace("SDpLuSs", "+");
				}

				string AppRoot = Request.PhysicalApplicationPath;

				if (Session["applicationPath"] == null) 
				{
                    Session["applicationPath"] = AppRoot;
				}

				if (Session["_tempFolderName"] == null) 
				{
                    System.IO.DirectoryInfo tempDir = new System.IO.DirectoryInfo(AppRoot + "Temp");

					// The folder is named after the session ID and is set up once per session,
					// because the session key is stored right after.
					tempDir.CreateSubdirectory(Session.SessionID);

                    Session["_tempFolderName"] = "Temp\\" + Session.SessionID;
				}

				// If "maxAb" or "loginString" is missing from the session, the resulting exception
				// lands in the catch and the popup closes.
				Valraria.Data.AddressBookMaster AB = (Valraria.Data.AddressBookMaster) this.Session["maxAb"];

                Valraria.Data.ArticleAccess aAccess = AB.CreateArticleAccess(Session["loginString"].ToString());

                string filePath = aAccess.Download(key, AppRoot + Session["_tempFolderName"]);

				// check if download was successful
				if (filePath.Length == 0) 
				{
					throw new Exception();
				}

				// Strip apppath off of filepath for url
				int SubStringLoc = AppRoot.Length + Session["_tempFolderName"].ToString().Length + 1;
				int uLg = filePath.Length;
				string url = filePath.Substring(SubStringLoc, uLg - SubStringLoc);
				url = "../../Temp/" + Session.SessionID + "/" + url;

				RegisterStartupScript("", SessionVars.ScriptEnclose("window.open('" + HttpUtility.JavaScriptStringEncode(url) + "');"));
		
				RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
			} 
			catch (Exception) 
			{
				RegisterStartupScript("close", "<script language=javascript>window.close();</script>");
			}		
		}

		#region Web Form Designer generated code
        
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{

		}
		#endregion
	}
}
