using System;

namespace Valraria.External.Dialogs.TabbedDialogs.Tabs
{
	/// <summary>
	/// Opportunity Notes
	/// </summary>
	/// <remarks>
	/// Display of Opportunity Notes
	/// </remarks>
	public class OpportunityNotes : Valraria.Web.UI.MaxCaseContentControl
	{
		#region Init and Load Functions

		private void Page_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// InitializeComponent must run before base.OnInit so that handlers it wires are in place
		/// when the base init runs. Page_Load is not wired here.
		/// </summary>
		protected override void OnInit(EventArgs e)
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
		#endregion
	}
}
