using System;
using System.Web.SessionState;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web;
using Valraria;
using Valraria.Administrator;
using Valraria.Employee;
using Valraria.Employee.StaticClasses;

namespace Valraria.Employee.Dialogs.Quotas
{
	/// <summary>
	/// Dialog page that prompts for a quota milestone weight and returns it to the opening window
	/// on close.
	/// </summary>
	public class SetMilestoneWeight : Page, IRequiresSessionState
	{
		#region private member data

		private StrResourceMgr		m_StrResMgr;

		#endregion
		#region protected member data

		protected string			interfaceStringDialogTitle = "";
		protected Label				WeightLabel;
		protected TextBox			WeightTextbox;
		protected Table				WeightTable;
		protected Button			OkButton;
		protected Button			CancelButton;
		protected Table				Table1;
		protected HtmlForm			WeightForm;

		/// <summary>
		/// Retrieve the user profile
		/// </summary>
		protected DefaultProfile Profile
		{
			get { return	(DefaultProfile)Context.Profile; }
		}

		/// <summary>
		/// Retrieve the application instance
		/// </summary>
		protected ASP.global_asax ApplicationInstance
		{
			get { return				(ASP.global_asax)Context.ApplicationInstance; }
		}

		#endregion

		#region methods

		private void SetInterfaceStrings()
		{
			// Requires the string resource manager already in session; OnInit runs this before any
			// control or label uses m_StrResMgr.
			m_StrResMgr				= (StrResourceMgr) Session[ "StringResourceManager"];

			interfaceStringDialogTitle			= m_StrResMgr.GetString(-1, "GEN_QUOTA_MILESTONE_WEIGHT_DIALOG_TITLE"		);

			OkButton.Text								= m_StrResMgr.GetString(-1, "GEN_DIALOG_OK");
			CancelButton.Text							= m_StrResMgr.GetString(-1, "GEN_DIALOG_CANCEL");

			DataBind();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				SetLabels();
			}

			// Set on every request, not only the first, so Cancel still closes the window after a
			// postback and hands back an empty value.
			CancelButton.Attributes[ "onclick"]		= "window.returnValue='';window.close();";
		}

		private void SetLabels() {
			WeightLabel.Text									= m_StrResMgr.GetString(-1, "GEN_QUOTA_MILESTONE_WEIGHT_PROMPT" );

			// restrict the textbox input to doubles
			MaxData.RestrictInputForDouble( WeightTextbox );

			// update the textbox with the specified value, or 0.00
			WeightTextbox.Text			= GetRequestValue( "weight", "0.00" );
		}

		/// <summary>
		/// Retrieve a name/value pair from the request.  Note that this is NOT strictly Post only,
		/// it will also get items from a querystring in the arguments.
		/// </summary>
		/// <param name="Key">The name of the querystring/postback argument you want the value of</param>
		/// <param name="DefaultValue">Value to return if the argument doesn't exist</param>
		/// <returns>The value of the argument if it exists, otherwise DefaultValue</returns>
		private string GetRequestValue( string Key, String DefaultValue )
		{
			// Request[] searches query string, form, cookies and server variables, so "weight" may
			// come from any of them.
			return				Request[ Key] != null ? Request[ Key] : DefaultValue;
		}

		#endregion

		#region event handling

		protected override void OnInit(EventArgs e)
		{
			// Must run before Page_Load, since SetLabels reads m_StrResMgr set here.
			SetInterfaceStrings();

			InitializeComponent();
			base.OnInit( e);
		}
		
		private void InitializeComponent()
		{
			ID				= "QuickSearchRangeForm";

			this.Load							+= new System.EventHandler(this.Page_Load);
			this.OkButton.Click					+= new System.EventHandler(this.OkButton_Click);
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			// remove illegal characters
			string		userTextWithoutBadCharacters		= WeightTextbox.Text.Trim(). 
				Replace( "<", "").
				Replace( ">", "").
				Replace( "%", "").
				Replace( "$", "").
				Replace( " ", "");

			string		weightAsText;

			// if there's text, see if we can convert it to a double
			if ( !MaxData.IsEmpty( userTextWithoutBadCharacters))
			{
				try
				{
					// Parses with the current culture, so a decimal comma or point is accepted per
					// locale; any parse failure falls to the catch below.
					double	weightAsDouble		= double.Parse( userTextWithoutBadCharacters);

					// insure that the weight is within bounds
					if ( weightAsDouble < 0)
						weightAsDouble = 0;
					// Clamps rather than rejects: "150" becomes 100.00 and "-5" becomes 0.00.
					if ( weightAsDouble > 100)
						weightAsDouble = 100;

					// convert it back to string and encode it
					weightAsText				= Server.HtmlEncode( weightAsDouble.ToString( "0.00"));
				}
				// if parsing fails submit an empty string
				catch ( Exception)
				{
					weightAsText = "";
				}
			}
			// if there's no text submit an empty string
			else
			{
				weightAsText					= "";
			}

			// Returns the weight to the opener as two-decimal text, or an empty string when the
			// box was empty or did not parse, so the caller must treat empty as "no value".
			JavaScript.CloseWindow((System.Web.UI.Page)this,  weightAsText );
		}

		#endregion
	}
}
