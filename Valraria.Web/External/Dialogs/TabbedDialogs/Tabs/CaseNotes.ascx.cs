using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Valraria.Structures;
using Valraria.External.Dialogs.TabbedDialogs;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// A tab control with no behaviour of its own.
	/// </summary>
	public class CaseNotes : UserControl
	{
		private void Page_Load( object sender, EventArgs e )
		{
		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run before base.OnInit so that handlers exist when Init fires.
		/// </summary>
		override protected void OnInit( EventArgs e )
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit( e );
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
