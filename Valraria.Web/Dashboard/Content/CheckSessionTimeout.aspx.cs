using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Valraria.Dashboard.Content
{
	/// <summary>
	/// Polled by the browser; IRequiresSessionState makes the session readable here, which
	/// Page_Load needs for its timeout check.
	/// </summary>
	public class CheckSessionTimeout : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
	{
		/// <summary>
		/// Only set by SetInterfaceStrings, which this page never calls.
		/// </summary>
		private Valraria.Administrator.StrResourceMgr m_StrResMgr = null;

		/// <summary>
		/// Narrows the base Profile to DefaultProfile; the cast throws if the profile is of another
		/// type.
		/// </summary>
		protected new System.Web.Profile.DefaultProfile Profile
		{
			get { return (System.Web.Profile.DefaultProfile) this.Context.Profile;  }	
		}

		/// <summary>
		/// Same narrowing for the application instance, typed as the generated global_asax class.
		/// </summary>
		protected new ASP.global_asax ApplicationInstance
		{
			get { return (ASP.global_asax) this.Context.ApplicationInstance;  }
		}


		private void SetInterfaceStrings()
		{
			m_StrResMgr = (Valraria.Administrator.StrResourceMgr) Session["stringResourceMgr"];
			DataBind();
		}


		//*************
    	// Event Handlers
    	//*************

    	protected void Page_Load(object sender, EventArgs e)
		{		   		   
		   // "0" means the session is still live; "1" is sent for a new session or when either
		   // login key is missing.
		   string retVal = "0";

		   // Check Session object has timed out.
		   if (Session.IsNewSession || Session["loginString"] == null || Session["maxAb"] == null)
		   {
			  // Log off of the application in case the user has left
			  // the site and returned to it all before the session timeout
			  // kicked in.
			  retVal = "1";
		   }

		   // Write message to the client.
		   WriteMessage(retVal);
		}

		/// <summary>
		///		Writes the specified message to the client.
		/// </summary>
		private void WriteMessage(string message)
		{
			// Clear any server-side output buffers for this response.
			Response.Clear();
			// Headers are cleared as well as content, so only the headers added below reach the
			// client.
			Response.ClearContent();
			Response.ClearHeaders();

			// Add Header for content length to prevent
			// Request time-out errors.
			Response.AddHeader("Content-Length",message.Length.ToString());

			// Specify a response header to ensure that the browser
			// does not prompt the user, but instead open with MIME type.
			Response.AddHeader("content-disposition", "inline;filename=response.txt");

			//Mark Page as "No Cache" to avoid caching in browser.
			Response.AddHeader("Cache-Control", "no-store");

			// Set the appropriate ContentType for the response.
			Response.ContentType = "text/plain";

			// Write the response to the client.
			Response.Write(message);

			// Complete the current response and raise the EndRequest event.
			Response.End();
		}
		


		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			// InitializeComponent runs before base.OnInit so any handlers it wires are attached
			// first.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion
	}
}
