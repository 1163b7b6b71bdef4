using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Valraria.Employee.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// Summary description for keyvalidator.
	/// </summary>
	public class KeyValidator : System.Web.UI.Page, IRequiresSessionState
	{
		protected HtmlInputHidden key;
		protected HtmlInputHidden callbackMethod;
		protected HtmlInputHidden thetype;
		protected Button submitter;
		protected HtmlForm Form1;

		protected System.Web.Profile.DefaultProfile Profile	{ get { return (System.Web.Profile.DefaultProfile)(Context.Profile); } }
		protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)(Context.ApplicationInstance); } }

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(IsPostBack)
			{
				// Runs only on postback, so the first GET just renders the form. The key's record
				// type is written to a hidden field for the parent window to read; ObjectType is
				// not shown, so behavior on an empty or unknown key is not known here.
				thetype.Value = ObjectType.GetObjectType(key.Value).ToString();
				// The script is appended after the form, so ParentCallback runs once the page has
				// loaded, when thetype already holds the value.
				this.Controls.Add ( new LiteralControl ( "<script>ParentCallback();</script>" ) );
			}
		}
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
		}
}
}
