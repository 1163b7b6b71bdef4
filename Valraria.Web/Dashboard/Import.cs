using System;
using System.IO;

namespace Valraria.Dashboard.Dialogs
{
	/// <summary>
	/// The content page's Import: the dashboard file (.kin) that the user uploads is kept in the session,
	/// where the content page shows it until it is saved as a dashboard of the address book.
	/// </summary>
	public class Import : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		protected System.Web.UI.WebControls.FileUpload kinFile;
		protected System.Web.UI.WebControls.Button btnOk;

		protected void btnOk_Click(object sender, EventArgs e)
		{
			if (!kinFile.HasFile) return;
			using (StreamReader reader = new StreamReader(kinFile.PostedFile.InputStream))
				Session[SessionManagement.OpenedKINFile] = reader.ReadToEnd();
			Session.Remove("openedKinFileID");
			ClientScript.RegisterStartupScript(GetType(), "close", SessionManagement.ScriptEnclose("window.returnValue='openedKINFile'; window.close();"));
		}
	}
}
